/*
 * Turns shopper search text into Solr select queries on the ProductAttributeValue handler, sends
 * each one as a GET through SolrWebRequest, and maps the JSON documents onto product business
 * objects. Each search method builds a relative query path, deserializes the reply into
 * RootObject, and flattens each document's non-empty text fields into ProductAttribute entries by
 * splitting on "~", "|", "+", "$$" and "-". The keyword search also runs a second, grouped query
 * to list the distinct brands. The brand filter narrows the keyword query with a filter query, the
 * autocomplete attaches edited highlight snippets, and a product lookup returns one document's
 * url. Every user term passes through EscapeQueryTerm, which escapes query syntax and
 * percent-encodes characters that would break the URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using RenreBex.BO;
using RenreBex.Common;
namespace RalviVia.BLL
{
    /// <summary>
    /// Nothing is cached between calls apart from the data-layer object below. Each public method
    /// issues its own requests and builds a fresh result.
    /// </summary>
    public class Search
    {
        /// <summary>
        /// Created with each Search instance and used only to pass the raw search text, shopper id
        /// and brand list to GetSearchproducts before a query is built. Its result is not read
        /// here.
        /// </summary>
        RalviVia.DAL.Search objsolrSearchProduct = new RalviVia.DAL.Search();

        
        /// <summary>
        /// Search Solr Product Attribute Values
        /// </summary>
        /// <param name="searchProduct"></param>
        /// <param name="ShopperId"></param>
        /// <returns></returns>
        public CategoriesAndProducts SearchSolrProductAttributeValues(string searchProduct, int ShopperId, bool IsPaging, PageingSorting objPageSort)
        {
            // Always empty in this method, so the data-layer call below gets no brand list. Brand
            // narrowing is handled in BrandFilters.
            string brandList = string.Empty;
            // Only the first request of a search goes to the data layer. Follow-up page requests,
            // with IsPaging true, skip it.
            if (!IsPaging)
            {
                objsolrSearchProduct.GetSearchproducts(searchProduct, ShopperId, brandList);
            }

            bool proBrand = false;
            // Text of the form PRODUCTBRAND::Name marks a brand search. Anything else before the
            // first :: is treated as keywords. That includes text with no :: at all, because Split
            // then returns the whole string as element 0.
            if (searchProduct.Split(new string[] { "::" }, StringSplitOptions.None)[0] == "PRODUCTBRAND")
            {
                proBrand = true;
            }
            string searchString = string.Empty;
            string searchDProduct = string.Empty;
            if (!proBrand)
            {
                // Colons, parentheses and quotes are stripped, and an encoded space %20 becomes a
                // wildcard. So red%20pump stays one term, red*pump, while a literal space still
                // separates terms.
                string searchTerms = searchProduct.Replace(":", "").Replace("%20", "*").
                    Replace("(", "").Replace(")", "").Replace("\"", "");
                // Each space-separated term is escaped, and the terms are joined so that the
                // format below wraps them. For example, red pump becomes red* OR collector:*pump,
                // which gives collector:*red* OR collector:*pump* once placed between the outer
                // wildcards.
                searchString = string.Join("* OR " + "collector" + ":" + "*", searchTerms.Split(' ').Select(t => EscapeQueryTerm(t)));

                // Paging is offset based: start is Index times RecordPerPage, and rows is
                // RecordPerPage. So Index 2 with 10 per page asks for documents 20 to 29.
                searchDProduct = string.Format("ProductAttributeValue/select?q=collector%3A*{0}*&wt=json&indent=true&start={1}&rows={2} ", searchString.Trim(), objPageSort.Index * objPageSort.RecordPerPage, objPageSort.RecordPerPage);

            }
            else
            {
                // Only the text after the first :: is used. Parentheses and quotes are stripped
                // before escaping so the name can sit inside the productbrand:(*...*) group.
                searchString = EscapeQueryTerm(searchProduct.Split(new string[] { "::" }, StringSplitOptions.None)[1].Replace("(", "").Replace(")", "").Replace("\"", ""));
                
                searchDProduct = string.Format("ProductAttributeValue/select?q=productbrand%3A(*{0}*)&wt=json&indent=true&start={1}&rows={2} ", searchString.Trim(), objPageSort.Index * objPageSort.RecordPerPage, objPageSort.RecordPerPage);

            }
            // The path is relative; SolrWebRequest supplies the rest of the request, and
            // GetResponse returns the raw JSON body.
            SolrWebRequest searchrequest = new SolrWebRequest(searchDProduct, "GET");

            string searchData = searchrequest.GetResponse();
            RootObject rootObject = new RootObject();

            rootObject = JsonConvert.DeserializeObject<RootObject>(searchData);
            // count is the number of documents on this page, while numFound is the total number of
            // matches across all pages. The Products array is sized to the page.
            int count = rootObject.response.docs.Count();//Records length

            int showProducts = rootObject.response.numFound;
            RenreBex.BO.Product[] Products = new RenreBex.BO.Product[count];
            //Products
            CategoriesAndProducts categoriesAndProducts = new CategoriesAndProducts();

            // Set before the count check so the total is reported even for an empty page. In that
            // case Products and ProductBrand stay unset.
            categoriesAndProducts.TotalProductCount = showProducts;//Show the product's numbers
            if (count > 0)
            {
                // i fills Products in document order, so the array keeps the ranking the server
                // returned.
                int i = 0;
                foreach (var item in rootObject.response.docs)
                {

                    Products[i] = new RenreBex.BO.Product();
                    Products[i].ID = Utility.ToInt(item.productid);
                    Products[i].ItemNo = item.productname;
                    List<string> strlist = new List<string>();
                    // The ten text fields are collected in this fixed order, and a field is
                    // skipped when it equals the empty string. So the positions of attributes in
                    // the result shift when a field is blank.
                    if (item.producttitle != "")
                    {
                        strlist.Add(item.producttitle);

                    }
                    if (item.productdetails != "")
                    {
                        strlist.Add(item.productdetails);

                    }
                    if (item.productapplication != "")
                    {
                        strlist.Add(item.productapplication);

                    }
                    if (item.productbrand != "")
                    {
                        strlist.Add(item.productbrand);

                    }
                    if (item.productimage != "")
                    {
                        strlist.Add(item.productimage);

                    }
                    if (item.applications != "")
                    {
                        strlist.Add(item.applications);

                    }
                    if (item.description != "")
                    {
                        strlist.Add(item.description);

                    }
                    if (item.features != "")
                    {
                        strlist.Add(item.features);

                    }
                    if (item.longdescription != "")
                    {
                        strlist.Add(item.longdescription);

                    }
                    if (item.url != "")
                    {
                        strlist.Add(item.url);

                    }
                   
                    List<ProductAttribute> PrdAttributeValues = new List<ProductAttribute>();
                    ProductAttribute PrdAttributevalue = null;

                    foreach (string ss in strlist)
                    {

                        PrdAttributevalue = new ProductAttribute();
                        // A value containing | is read as a list. Only the text after the first ~
                        // is kept, and both | and + act as separators. Empty pieces are dropped,
                        // and each piece is trimmed, passed through Utility.HtmlEncoderReplace and
                        // followed by a slash. For example, x~a|b + c gives a/b/c/. Id and
                        // AttributeTypeID are zeroed and DataType is left unset.
                        if (ss.Contains('|'))
                        {
                            string str1 = ss.Split('~')[1].Replace('|', '+');
                            string[] strSplit = str1.Split('+');
                            string showValue = string.Empty;
                            foreach (string ss1 in strSplit)
                            {
                                if (ss1 != "")
                                {
                                    showValue = showValue + Utility.HtmlEncoderReplace(ss1.Trim()) + "/";
                                }
                            }
                            PrdAttributevalue.StringValue = showValue;
                            PrdAttributevalue.Id = 0;
                            PrdAttributevalue.AttributeTypeID = 0;
                            PrdAttributeValues.Add(PrdAttributevalue);
                        }
                        else
                        {
                            // Other values use the form value$$Id-TypeId-DataType. For example,
                            // Blue$$12-3-Text gives StringValue Blue, Id 12, AttributeTypeID 3 and
                            // DataType Text.
                            string[] strSplit = ss.Split(new string[] { "$$" }, StringSplitOptions.None);

                            // With no $$, the whole string becomes a Text value with the fixed
                            // AttributeTypeID 3 and Id 14.
                            if (Utility.ToInt(strSplit.Length) == 1)
                            {
                                PrdAttributevalue.AttributeTypeID = 3;
                                PrdAttributevalue.StringValue = strSplit[0];
                                PrdAttributevalue.DataType = "Text";
                                PrdAttributevalue.Id = 14;
                            }
                            else
                            {
                                // The suffix after $$ needs at least three dash-separated parts,
                                // because indexes 1 and 2 are read.
                                string[] strSplit1 = strSplit[1].Split('-');
                                PrdAttributevalue.AttributeTypeID = Utility.ToInt(strSplit1[1]);
                                PrdAttributevalue.StringValue = strSplit[0];
                                PrdAttributevalue.DataType = strSplit1[2];
                                PrdAttributevalue.Id = Utility.ToInt(strSplit1[0]);
                            }
                            PrdAttributeValues.Add(PrdAttributevalue);
                        }

                    }


                    Products[i].ProductAttributes = PrdAttributeValues;
                    i++;
                }
                categoriesAndProducts.Products = Products;
                categoriesAndProducts.TotalProductCount = showProducts;
                // The caller's paging object is handed back with the results so the next page can
                // be requested from it.
                categoriesAndProducts.PageingSorting = objPageSort;
                string webRequest = string.Empty;
                if (!proBrand)
                {
                    // A second query repeats the same search from offset 0, with rows set to the
                    // total match count, and groups on productbrand. This way the brand list
                    // covers every match, not just the current page.
                    webRequest = string.Format("ProductAttributeValue/select?q=collector%3A*{0}*&wt=json&indent=true&start={1}&rows={2}&group=true&group.field=productbrand", searchString.Trim(), 0, showProducts);
                }
                else
                {
                    webRequest = string.Format("ProductAttributeValue/select?q=productbrand%3A(*{0}*)&wt=json&indent=true&start={1}&rows={2}&group=true&group.field=productbrand", searchString.Trim(), 0, showProducts);
                }
                SolrWebRequest expwebrequest = new SolrWebRequest(webRequest, "GET");
                string webRequestData = expwebrequest.GetResponse();
                RootObject rootObjectBrand = new RootObject();
                rootObjectBrand = JsonConvert.DeserializeObject<RootObject>(webRequestData);
                List<Group> brandGroups = rootObjectBrand.grouped.productbrand.groups;
                List<string> productBrand = new List<string>();//Brands
                foreach (var item in brandGroups)
                {

                    // Groups with a null groupValue are skipped. For the rest, the brand text is
                    // taken from the group's first document rather than from groupValue.
                    if (item.groupValue != null)
                    {

                        productBrand.Add(item.doclist.docs.FirstOrDefault().productbrand);
                    }

                }
                // Brands are sorted with the default string comparer before being returned.
                categoriesAndProducts.ProductBrand = productBrand.OrderBy(x => x).ToList();

            }

            return categoriesAndProducts;
        }
        /// <summary>
        /// Get Url of Solr Service
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public string GetURL(int productId)
        {
            // Looks up the index document for a single product id and returns the url of the
            // first document whose productid matches exactly.
            string webRequest = string.Format("ProductAttributeValue/select?q=productid%3A{0}&wt=json&indent=true", productId);
            // Sent as a GET like the searches, and the reply is deserialized into the same
            // RootObject shape.
            SolrWebRequest expwebrequest = new SolrWebRequest(webRequest, "GET");
            string webRequestData = expwebrequest.GetResponse();
            RootObject rootObject = new RootObject();
            rootObject = JsonConvert.DeserializeObject<RootObject>(webRequestData);
            // productId is converted to a string and compared with the stored productid text.
            var result = rootObject.response.docs.Where(x => x.productid == Utility.ToString(productId)).FirstOrDefault();
            return result.url;
           

        }
        /// <summary>
        /// AutoComplete Solr ProductAttribute Values
        /// </summary>
        /// <param name="searchProduct"></param>
        /// <returns></returns>
        public RenreBex.BO.Product[] AutoCompleteSolrProductAttributeValues(string searchProduct)
        {
            // Unlike the keyword search, the text is not split into terms. %20 becomes a wildcard,
            // and the whole trimmed string is escaped once and reused in every clause.
            string searchString = searchProduct.Trim().Replace("%20", "*");
            // The escaped text is searched with leading and trailing wildcards in collector,
            // productname, producttitle and productbrand, joined by OR with encoded line breaks.
            // Highlighting is requested on those four fields with <em> and </em> as markers. No
            // start or rows are given, so the page size is left to the server.
            string webRequest = string.Format(@"ProductAttributeValue/select?q=collector%3A*{0}* OR%0Aproductname%3A*{0}* OR%0Aproducttitle%3A*{0}* OR%0Aproductbrand%3A*{0}*%0A%0A%0A&wt=json&indent=true&hl=true&hl.fl=collector%2C+productname%2Cproducttitle%2Cproductbrand&hl.simple.pre=%3Cem%3E&hl.simple.post=%3C%2Fem%3E", EscapeQueryTerm(searchString.Trim()));
            SolrWebRequest expwebrequest = new SolrWebRequest(webRequest, "GET");
            string webRequestData = expwebrequest.GetResponse();
            RootObject rootObject = new RootObject();
            rootObject = JsonConvert.DeserializeObject<RootObject>(webRequestData);

            int count = rootObject.response.docs.Count();//Records length
            // Returns an empty array, not null, when nothing matches.
            RenreBex.BO.Product[] Products = new RenreBex.BO.Product[count];
            if (count > 0)
            {
                int i = 0;
                foreach (var item in rootObject.response.docs)
                {

                    Products[i] = new RenreBex.BO.Product();
                    Products[i].ID = Utility.ToInt(item.productid);
                    Products[i].ItemNo = item.productname;
                    //Get Highlight
                    var coll = rootObject.Highlighting.Where(x => x.Key == Utility.ToInt(item.id)).FirstOrDefault();
                    // coll is the highlighting entry whose key equals the document id converted to
                    // int, and its snippets are edited in place. With exactly one brand snippet,
                    // only the part before $$ is kept and the server's <em> markers are removed.
                    // Then each case-sensitive occurrence of the search text is wrapped again. For
                    // example, <em>Acme</em> Pumps$$5-2-Text with search Acme gives <em>Acme</em>
                    // Pumps, while search acme leaves it unmarked.
                    if (coll.Value.productbrand != null && coll.Value.productbrand.Count() == 1)
                    {
                        string productBrand = coll.Value.productbrand[0].Split(new string[] { "$$" }, StringSplitOptions.None).FirstOrDefault();
                        string brandReplaced = productBrand.Replace("<em>", "").Replace("</em>", "").Replace(searchString, "<em>" + searchString + "</em>");
                        coll.Value.productbrand[0] = brandReplaced;

                    }
                    // A single title snippet is cut at $$ unless it is exactly the literal
                    // -3-<em>Text</em>.
                    if (coll.Value.producttitle != null && coll.Value.producttitle.FirstOrDefault().Trim() != "-3-<em>Text</em>")
                    {
                        if (coll.Value.producttitle != null && coll.Value.producttitle.Count() == 1)
                        {
                            string producttitle = coll.Value.producttitle[0].Split(new string[] { "$$" }, StringSplitOptions.None).FirstOrDefault();
                            coll.Value.producttitle[0] = producttitle;

                        }
                    }

                    // That literal title snippet is dropped entirely by setting the title
                    // highlights to null.
                    if (coll.Value.producttitle != null && coll.Value.producttitle.FirstOrDefault().Trim() == "-3-<em>Text</em>")
                    {
                        coll.Value.producttitle = null;

                    }

                    // The highlight dictionary is keyed by the loop position i, not by the
                    // document id used for the lookup above.
                    Dictionary<int, Collection> SolrHighlight = new Dictionary<int, Collection>();
                    SolrHighlight.Add(i, coll.Value);
                    Products[i].SolrHighlight = SolrHighlight;
                    //Get ProductAttribute
                    List<string> strlist = new List<string>();
                    // The same ten fields, in the same order as the keyword search, are flattened
                    // into attributes.
                    if (item.producttitle != "")
                    {
                        strlist.Add(item.producttitle);

                    }
                    if (item.productdetails != "")
                    {
                        strlist.Add(item.productdetails);

                    }
                    if (item.productapplication != "")
                    {
                        strlist.Add(item.productapplication);

                    }
                    if (item.productbrand != "")
                    {
                        strlist.Add(item.productbrand);

                    }
                    if (item.productimage != "")
                    {
                        strlist.Add(item.productimage);

                    }
                    if (item.applications != "")
                    {
                        strlist.Add(item.applications);

                    }
                    if (item.description != "")
                    {
                        strlist.Add(item.description);

                    }
                    if (item.features != "")
                    {
                        strlist.Add(item.features);

                    }
                    if (item.longdescription != "")
                    {
                        strlist.Add(item.longdescription);

                    }
                    if (item.url != "")
                    {
                        strlist.Add(item.url);

                    }
                   
                    List<ProductAttribute> PrdAttributeValues = new List<ProductAttribute>();
                    ProductAttribute PrdAttributevalue = null;

                    foreach (string ss in strlist)
                    {

                        PrdAttributevalue = new ProductAttribute();
                        // The list branch works exactly as in the keyword search and yields
                        // slash-terminated values with zeroed ids.
                        if (ss.Contains('|'))
                        {
                            string str1 = ss.Split('~')[1].Replace('|', '+');
                            string[] strSplit = str1.Split('+');
                            string showValue = string.Empty;
                            foreach (string ss1 in strSplit)
                            {
                                if (ss1 != "")
                                {
                                    showValue = showValue + Utility.HtmlEncoderReplace(ss1.Trim()) + "/";
                                }
                            }
                            PrdAttributevalue.StringValue = showValue;
                            PrdAttributevalue.Id = 0;
                            PrdAttributevalue.AttributeTypeID = 0;
                            PrdAttributeValues.Add(PrdAttributevalue);
                        }
                        else
                        {
                            string[] strSplit = ss.Split(new string[] { "$$" }, StringSplitOptions.None);
                            string[] strSplit1;

                            // Unlike the other two methods, a value with no $$ is read entirely as
                            // the Id-TypeId-DataType part, and StringValue is left empty. So
                            // 12-3-Text gives Id 12, type 3, DataType Text and an empty value.
                            if (Utility.ToInt(strSplit.Length) == 1)
                            {
                                strSplit1 = strSplit[0].Split('-');
                                PrdAttributevalue.StringValue = "";                               
                            }
                            else
                            {
                                strSplit1 = strSplit[1].Split('-');
                                PrdAttributevalue.StringValue = strSplit[0];                            
                            }
                            PrdAttributevalue.Id = Utility.ToInt(strSplit1[0]);

                            // With no dash, only Id is read, and the type falls back to 17 with
                            // DataType Text. When a dash is present, index 2 is read, so three
                            // parts are needed.
                            if (strSplit1.Count() > 1)
                            {
                                PrdAttributevalue.AttributeTypeID = Utility.ToInt(strSplit1[1]);
                                PrdAttributevalue.DataType = strSplit1[2];
                            }
                            else
                            {
                                PrdAttributevalue.AttributeTypeID = 17;
                                PrdAttributevalue.DataType = "Text";//Default
                            }
                            PrdAttributeValues.Add(PrdAttributevalue);
                        }

                    }


                    Products[i].ProductAttributes = PrdAttributeValues;
                    
                    i++;
                }
            }

            // Each product carries both its attributes and its one-entry highlight dictionary.
            return Products;
        }
        /// <summary>
        /// Filter Brand Solr Product Attribute Values
        /// </summary>
        /// <param name="searchProduct"></param>
        /// <param name="ShopperId"></param>
        /// <param name="objPageSort"></param>
        /// <param name="brandList"></param>
        /// <returns></returns>
        public CategoriesAndProducts BrandFilters(string searchProduct, int ShopperId, PageingSorting objPageSort, string brandList)
        {
           
            string searchString = string.Empty;
            string searchDProduct = string.Empty;
            // brandList is colon separated. Empty entries, such as one produced by a trailing
            // colon, are skipped below.
            string[] valuesArray = brandList.Split(new char[] { ':' });

            string AddFilterBrandList = string.Empty;
            // i only marks whether a brand has been added yet; it stops at 1.
            int i = 0;
            
            // Unlike the keyword search, this data-layer call runs on every request, later pages
            // included, and it receives the brand list.
            objsolrSearchProduct.GetSearchproducts(searchProduct, ShopperId, brandList);
            foreach (string s in valuesArray)
            {
                if (s != "")
                {
                    // The brands become an OR list of escaped clauses. For example, Acme:Bolt:
                    // gives a leading space, then productbrand:(Acme)OR productbrand:(Bolt).
                    if (i != 0)
                    {
                        AddFilterBrandList = AddFilterBrandList + "OR productbrand:("+EscapeQueryTerm(s)+")";
                    }
                    else
                    {
                        AddFilterBrandList = AddFilterBrandList + " productbrand:("+EscapeQueryTerm(s)+")";
                        i = i + 1;
                    }
                }
            }
            // Literal and percent-encoded quotes and parentheses are stripped, as is an encoded
            // PRODUCTBRAND%3A%3A prefix, so a brand search's name is searched as a collector
            // keyword. Unlike the keyword search, colons are kept and left for EscapeQueryTerm to
            // escape.
            string searchTerms = searchProduct.Replace("%20", "*").
              Replace("(", "").Replace(")", "").Replace("\"", "").Replace("%22","").Replace("PRODUCTBRAND%3A%3A","").
              Replace("%28","").Replace("%29","");
            searchString = string.Join("*" + " OR " + "collector" + ":" + "*", searchTerms.Split(' ').Select(t => EscapeQueryTerm(t)));

            // The brand list is sent as fq, so it narrows the matches and numFound without
            // changing the q terms. Paging uses the same offset formula as the keyword search, and
            // placeholder {3} fills fq even though it appears before {1} and {2}.
            searchDProduct = string.Format("ProductAttributeValue/select?q=collector%3A*{0}*&fq={3}&wt=json&indent=true&start={1}&rows={2} ",
                searchString.Trim(), objPageSort.Index * objPageSort.RecordPerPage, objPageSort.RecordPerPage,AddFilterBrandList);
           
            SolrWebRequest searchrequest = new SolrWebRequest(searchDProduct, "GET");
            string searchData = searchrequest.GetResponse();
            RootObject rootObject = new RootObject();

            rootObject = JsonConvert.DeserializeObject<RootObject>(searchData);
            int count = rootObject.response.docs.Count();//Records length

            int showProducts = rootObject.response.numFound;
            RenreBex.BO.Product[] Products = new RenreBex.BO.Product[count];
            //Products
            CategoriesAndProducts categoriesAndProducts = new CategoriesAndProducts();

            categoriesAndProducts.TotalProductCount = showProducts;//Show the product's numbers
            if (count > 0)
            {
                // i1 is a separate position counter, because i above served as the first-brand
                // flag.
                int i1 = 0;
                foreach (var item in rootObject.response.docs)
                {

                    Products[i1] = new RenreBex.BO.Product();
                    Products[i1].ID = Utility.ToInt(item.productid);
                    Products[i1].ItemNo = item.productname;
                    List<string> strlist = new List<string>();
                    if (item.producttitle != "")
                    {
                        strlist.Add(item.producttitle);

                    }
                    if (item.productdetails != "")
                    {
                        strlist.Add(item.productdetails);

                    }
                    if (item.productapplication != "")
                    {
                        strlist.Add(item.productapplication);

                    }
                    if (item.productbrand != "")
                    {
                        strlist.Add(item.productbrand);

                    }
                    if (item.productimage != "")
                    {
                        strlist.Add(item.productimage);

                    }
                    if (item.applications != "")
                    {
                        strlist.Add(item.applications);

                    }
                    if (item.description != "")
                    {
                        strlist.Add(item.description);

                    }
                    if (item.features != "")
                    {
                        strlist.Add(item.features);

                    }
                    if (item.longdescription != "")
                    {
                        strlist.Add(item.longdescription);

                    }
                    if (item.url != "")
                    {
                        strlist.Add(item.url);

                    }
                   
                    List<ProductAttribute> PrdAttributeValues = new List<ProductAttribute>();
                    ProductAttribute PrdAttributevalue = null;

                    foreach (string ss in strlist)
                    {

                        PrdAttributevalue = new ProductAttribute();
                        // Here the list branch also requires a ~, so a value with | but no ~ falls
                        // through to the $$ parsing instead.
                        if (ss.Contains('|') && ss.Contains('~'))
                        {
                            string str1 = ss.Split('~')[1].Replace('|', '+');
                            string[] strSplit = str1.Split('+');
                            string showValue = string.Empty;
                            foreach (string ss1 in strSplit)
                            {
                                if (ss1 != "")
                                {
                                    showValue = showValue + Utility.HtmlEncoderReplace(ss1.Trim()) + "/";
                                }
                            }
                            PrdAttributevalue.StringValue = showValue;
                            PrdAttributevalue.Id = 0;
                            PrdAttributevalue.AttributeTypeID = 0;
                            PrdAttributeValues.Add(PrdAttributevalue);
                        }
                        else
                        {
                            string[] strSplit = ss.Split(new string[] { "$$" }, StringSplitOptions.None);

                            // With no $$, the fixed Id is 17 here, whereas the keyword search uses
                            // 14.
                            if (Utility.ToInt(strSplit.Length) == 1)
                            {
                                PrdAttributevalue.AttributeTypeID = 3;
                                PrdAttributevalue.StringValue = strSplit[0];
                                PrdAttributevalue.DataType = "Text";
                                PrdAttributevalue.Id = 17;
                            }
                            else
                            {
                                string[] strSplit1 = strSplit[1].Split('-');
                                PrdAttributevalue.AttributeTypeID = Utility.ToInt(strSplit1[1]);
                                PrdAttributevalue.StringValue = strSplit[0];
                                PrdAttributevalue.DataType = strSplit1[2];
                                PrdAttributevalue.Id = Utility.ToInt(strSplit1[0]);
                            }
                            PrdAttributeValues.Add(PrdAttributevalue);
                        }

                    }


                    Products[i1].ProductAttributes = PrdAttributeValues;
                    i1++;
                }
                // No grouping query is run here, so ProductBrand is left unset on the result.
                categoriesAndProducts.Products = Products;
                categoriesAndProducts.TotalProductCount = showProducts;
                categoriesAndProducts.PageingSorting = objPageSort;
            }
            return categoriesAndProducts;
        }

        /// <summary>
        /// Makes one term usable both in Solr query syntax and inside the query string of the
        /// request URL.
        /// </summary>
        private static string EscapeQueryTerm(string term)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in term)
            {
                // A query syntax character gets a percent-encoded backslash in front, which
                // decodes to a backslash escape. For example, x:y becomes x%5C:y.
                if ("+-&|!(){}[]^\"~?:\\/".IndexOf(c) >= 0)
                {
                    escaped.Append("%5C");
                }
                // This check is independent of the one above, so a character in both sets, such as
                // + or &, gets the backslash and is also percent-encoded. For example, a+b becomes
                // a%5C%2Bb, which decodes to a\+b. A percent sign is only encoded, so 50% becomes
                // 50%25.
                if ("%&#+\\;".IndexOf(c) >= 0)
                {
                    escaped.Append(Uri.EscapeDataString(c.ToString()));
                }
                else
                {
                    escaped.Append(c);
                }
            }
            // Spaces are left as they are, which is why the keyword searches split on spaces
            // before escaping each term.
            return escaped.ToString();
        }
       
    }
}
