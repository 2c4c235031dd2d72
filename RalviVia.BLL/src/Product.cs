/*
 * Turns product data from the database and from a Solr-style search index into business objects.
 * Database-backed methods pass their input to one shared data-access object and check the returned
 * DataSet with Utility.ValidateDataSet. They then map rows through CDataRow into business-object
 * constructors, and return null (or the input object unchanged) when the check fails. Search
 * methods build a GET query against the ProductAttributeValue core, deserialize the JSON into
 * RootObject with Json.NET, and flatten each returned doc's text fields into ProductAttribute
 * objects. They share one encoding: values containing '|' are path segments, and the others hold a
 * value and a '-'-separated suffix joined by "$$".
 */
namespace RalviVia.BLL
{
    using RenreBex.BO;
    using RenreBex.Common;
    using RalviVia.DAL;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class Product
    {
        /// <summary>
        /// The single data-access instance shared by all database-backed methods of this object.
        /// </summary>
        private RalviVia.DAL.Product objProduct = new RalviVia.DAL.Product();

        /// <summary>
        /// Table 0 holds one row per product/attribute pair. Rows are grouped by RelatedProductId,
        /// and the result has one product per group carrying every attribute of that group. The
        /// result is null when the DataSet fails validation.
        /// </summary>
        public RenreBex.BO.Product[] GetRelatedProductsbyProductId(int productId)
        {
            RenreBex.BO.Product[] product = null;
            List<RenreBex.BO.Product> list = new List<RenreBex.BO.Product>();
            DataSet set = this.objProduct.GetRelatedProductsbyProductId(productId);
            if (Utility.ValidateDataSet(set))
            {
                DataTable table = set.Tables[0];
                int count = table.Rows.Count;
                product = new RenreBex.BO.Product[count];
                CDataRow dr = null;
                for (int j = 0; j < count; j++)
                {
                    dr = new CDataRow(table.Rows[j]);
                    // The same CDataRow builds both the product and its one attribute, so each row
                    // contributes exactly one attribute.
                    product[j] = new RenreBex.BO.Product(dr);
                    product[j].ProductAttribute = new ProductAttribute(dr);
                }
                // Anonymous-type keys compare by value, so rows with equal RelatedProductId share
                // a group. For example, rows with ids 7, 7, 9 give two groups: one with two
                // attributes and one with one.
                var query = from x in product
                            group x by new { relatedproductid = x.RelatedProductId };
                foreach (var grpRP in query)
                {
                    // Groups are never empty, so FirstOrDefault always returns a product. Only ID,
                    // Category and ItemNo come from the group's first row. Every other product
                    // field read from the rows is not carried over.
                    list.Add((from y in grpRP
                              select new RenreBex.BO.Product { ID = y.ID, Category = y.Category, ItemNo = y.ItemNo, 
                              ProductAttributes = (from attribute in grpRP select attribute.ProductAttribute).ToList() }).FirstOrDefault<RenreBex.BO.Product>());
                }
                // The array is replaced, so its length becomes the number of distinct
                // RelatedProductId values rather than the row count.
                product = list.ToArray();
            }
            return product;
        }

        /// <summary>
        /// Every row of table 0 returned by the save becomes one Order, in row order. The result is
        /// null if the DataSet fails validation.
        /// </summary>
        public RenreBex.BO.Order[] SaveAddProducttoCartbyShopperId(RenreBex.BO.Order objOrder)
        {
            RenreBex.BO.Order[] orderArray = null;
            DataSet set = this.objProduct.SaveAddProducttoCartbyShopperId(objOrder);
            if (Utility.ValidateDataSet(set))
            {
                orderArray = (from x in set.Tables[0].AsEnumerable() select new RenreBex.BO.Order(new CDataRow(x))).ToArray<RenreBex.BO.Order>();
            }
            return orderArray;
        }

        /// <summary>
        /// Expects at least four tables: 0 is the product row, 1 its attributes, 2 inventory and 3
        /// attribute-group rows. Tables 1 and 2 are read without their own validation, so the data
        /// layer must return them.
        /// </summary>
        public RenreBex.BO.Product GetAttributesbyProductId(int productId, int shopperId)
        {
            RenreBex.BO.Product product = null;
            DataSet set = this.objProduct.GetAttributesbyProductId(productId, shopperId);
            if (Utility.ValidateDataSet(set))
            {
                DataTable table = set.Tables[0];
                CDataRow dr = null;
                // Only the first product row is used; any later rows in table 0 are ignored.
                dr = new CDataRow(table.Rows[0]);
                product = new RenreBex.BO.Product(dr);
                RenreBex.BO.ProductAttribute[] productAttribute = (from x in set.Tables[1].AsEnumerable() select new RenreBex.BO.ProductAttribute(new CDataRow(x))).ToArray<RenreBex.BO.ProductAttribute>();
                product.ProductAttributes = productAttribute.ToList<RenreBex.BO.ProductAttribute>();
                // Invariant culture keeps '.' as the decimal separator in unit_price whatever the
                // thread culture is, before Utility.ToDecimal reads it back below.
                RenreBex.BO.RootObject objRoot = new RootObject { unit_price = product.Price.ToString(System.Globalization.CultureInfo.InvariantCulture) };
                decimal price = 0.0M;
                // objRoot was created just above, so this condition always holds, and its
                // unit_price is the product row's base price. The markup and markdown below are
                // therefore applied to that value.
                if (objRoot != null)
                {
                    // A nonzero PriceAttributeId means the price is derived. Percentage rates are
                    // applied as a percentage of unit_price and added or subtracted. For example, with
                    // unit_price 10 and RateValue 15, a percentage markup gives 11.5 and a flat
                    // markup gives 25.
                    if (product.PriceAttributeId != 0)
                    {
                        // Markdown mirrors markup by subtracting instead. With unit_price 10 and
                        // RateValue 15, a percentage markdown gives 8.5 and a flat one gives -5,
                        // since nothing bounds the result.
                        if (product.IsMarkDown == false)
                        {
                            if (product.IsPercentage)
                            {
                                price = Utility.ToDecimal(objRoot.unit_price) + Utility.ToDecimal(objRoot.unit_price) * Utility.ToDecimal(product.RateValue) / 100;
                            }
                            else
                            {
                                price = product.RateValue + Utility.ToDecimal(objRoot.unit_price);
                            }
                        }
                        else
                        {
                            if (product.IsPercentage)
                            {
                                price = Utility.ToDecimal(objRoot.unit_price) - Utility.ToDecimal(objRoot.unit_price) * Utility.ToDecimal(product.RateValue) / 100;
                            }
                            else
                            {
                                price = Utility.ToDecimal(objRoot.unit_price) - product.RateValue;
                            }
                        }
                        product.Price = Utility.ToDecimal(price);
                    }
                    else
                    {
                        // Without a price attribute, the price comes from the NumericValues of the
                        // attribute with Id 5. If several such attributes exist, the first in
                        // table 1 order wins.
                        string stringValue = (from x in product.ProductAttributes
                                              where x.Id == 5
                                              select x.NumericValues).FirstOrDefault();
                        product.Price = Utility.ToDecimal(stringValue);
                    }
                }
                // Inventory is attached only when shopperId is zero or more and table 2 has a row;
                // only that first row is used.
                if ((shopperId >= 0) && (set.Tables[2].Rows.Count != 0))
                {
                    RenreBex.BO.ProductInventory productInventory = new RenreBex.BO.ProductInventory(new CDataRow(set.Tables[2].Rows[0]));
                    product.ProductInventory = productInventory;
                }
                // Rows of table 3 are grouped by their gtid column. Each group becomes one
                // AttributeGroupType built from its first row, with one ProductAttribute per row.
                // For example, gtid values 1, 1, 2 give two types holding 2 and 1 attributes.
                if (Utility.ValidateDataTable(set.Tables[3]))
                {
                    DataTable table2 = set.Tables[3];
                    var source = from x in table2.AsEnumerable() select x;
                    // The DataRow indexer returns boxed values, and the default comparer groups
                    // boxed values by Equals, so equal gtid values fall together.
                    var groups = from y in source group y by y["gtid"];
                    // The deferred query is enumerated once by Count and again by the loop below.
                    // Both passes yield groups in the same order, so index stays aligned with the
                    // array slots.
                    RenreBex.BO.AttributeGroupType[] typeArray = new RenreBex.BO.AttributeGroupType[groups.Count<IGrouping<object, DataRow>>()];
                    int index = 0;
                    foreach (IGrouping<object, DataRow> grouping in groups)
                    {
                        typeArray[index] = new RenreBex.BO.AttributeGroupType(new CDataRow(grouping.FirstOrDefault<DataRow>()));
                        typeArray[index].ProductAttributes = new RenreBex.BO.ProductAttribute[grouping.Count<DataRow>()];
                        int attributeIndex = 0;
                        foreach (DataRow row in grouping.AsEnumerable<DataRow>())
                        {
                            typeArray[index].ProductAttributes[attributeIndex] = new RenreBex.BO.ProductAttribute(new CDataRow(row));
                            attributeIndex++;
                        }
                        index++;
                    }
                    product.AttributeGroupTypes = typeArray;
                }
            }
            return product;
        }

        /// <summary>
        /// Runs one page of a product search and returns it with the total match count. When the
        /// page has any products, it also returns an alphabetical list of brands across all
        /// matches. Input of the form "PRODUCTBRAND::text" searches the productbrand field; any
        /// other text searches the collector field.
        /// </summary>
        public RenreBex.BO.CategoriesAndProducts SearchSolrProductAttributeValues(string searchProduct, PageingSorting objPageSort)
        {
            bool brandFilter = false;
            // Text with no "::" splits into a single element equal to the whole string, so
            // brandFilter stays false.
            if (searchProduct.Split(new string[] { "::" }, StringSplitOptions.None)[0] == "PRODUCTBRAND")
            {
                brandFilter = true;
            }
            string urlParameter = string.Empty;
            string url = string.Empty;
            if (brandFilter == false)
            {
                // Each space becomes a new wildcard OR clause, and "%20" becomes "*" inside one
                // term. For example, "red pump" becomes "red* OR collector:*pump", which the
                // format below wraps into collector:*red* OR collector:*pump*.
                urlParameter = searchProduct.Replace("%20", "*").Replace(" ", "* OR collector:*").Replace("(", "").Replace(")", "").Replace("\"", "");
                // Index is zero-based here. Index 2 with RecordPerPage 20 gives start=40&rows=20.
                url = string.Format("ProductAttributeValue/select?q=collector%3A*{0}*&wt=json&indent=true&start={1}&rows={2} ", Uri.EscapeDataString(urlParameter.Trim()), objPageSort.Index * objPageSort.RecordPerPage, objPageSort.RecordPerPage);
            }
            else
            {
                // Only the text after "::" is searched. For example, "PRODUCTBRAND::steel" queries
                // productbrand:*steel*. Parentheses and double quotes are dropped as in the other
                // branch.
                urlParameter = searchProduct.Split(new string[] { "::" }, StringSplitOptions.None)[1].Replace("(", "").Replace(")", "").Replace("\"", "");
                url = string.Format("ProductAttributeValue/select?q=productbrand%3A*{0}*&wt=json&indent=true&start={1}&rows={2} ", Uri.EscapeDataString(urlParameter.Trim()), objPageSort.Index * objPageSort.RecordPerPage, objPageSort.RecordPerPage);
            }
            SolrWebRequest request = new SolrWebRequest(url, "GET");
            string response = request.GetResponse();
            RenreBex.BO.RootObject rootObject = new RootObject();
            rootObject = JsonConvert.DeserializeObject<RootObject>(response);
            // docsCount is the size of this page, while numFound is the total number of matches
            // across all pages.
            int docsCount = rootObject.response.docs.Count();
            int numFound = rootObject.response.numFound;
            RenreBex.BO.Product[] ProductArray = new RenreBex.BO.Product[docsCount];
            RenreBex.BO.CategoriesAndProducts objCategoriesAndProducts = new RenreBex.BO.CategoriesAndProducts();
            objCategoriesAndProducts.TotalProductCount = numFound;
            // With an empty page, only TotalProductCount is set; Products, PageingSorting and
            // ProductBrand stay unassigned.
            if (docsCount > 0)
            {
                int count = 0;
                foreach (RenreBex.BO.Doc itemS in rootObject.response.docs)
                {
                    ProductArray[count] = new RenreBex.BO.Product();
                    ProductArray[count].ID = Utility.ToInt(itemS.productid);
                    ProductArray[count].ItemNo = itemS.productname;
                    // Non-empty text fields are collected in a fixed order, and that order becomes
                    // the order of the product's attributes.
                    List<string> strSearch = new List<string>();
                    if (itemS.producttitle != "")
                        strSearch.Add(itemS.producttitle);
                    if (itemS.productdetails != "")
                        strSearch.Add(itemS.productdetails);
                    if (itemS.productapplication != "")
                        strSearch.Add(itemS.productapplication);
                    if (itemS.productbrand != "")
                        strSearch.Add(itemS.productbrand);
                    if (itemS.productimage != "")
                        strSearch.Add(itemS.productimage);
                    if (itemS.applications != "")
                        strSearch.Add(itemS.applications);
                    if (itemS.description != "")
                        strSearch.Add(itemS.description);
                    if (itemS.features != "")
                        strSearch.Add(itemS.features);
                    if (itemS.longdescription != "")
                        strSearch.Add(itemS.longdescription);
                    if (itemS.url != "")
                        strSearch.Add(itemS.url);
                    List<RenreBex.BO.ProductAttribute> at = new List<RenreBex.BO.ProductAttribute>();
                    RenreBex.BO.ProductAttribute obj = null;

                    foreach (string item in strSearch)
                    {
                        obj = new RenreBex.BO.ProductAttribute();
                        // Path values keep only the text after the first '~', so they must contain
                        // one. '|' and '+' both separate segments, and empty segments are skipped.
                        // For example, "x~A|B+C" becomes "A/B/C/", with each segment passed
                        // through HtmlEncoderReplace. Id and AttributeTypeID are set to 0 for
                        // these.
                        if (item.Contains('|'))
                        {
                            var pathAtt = item.Split('~')[1].Replace('|', '+');
                            var arrayString = pathAtt.Split('+');
                            string stringValue = string.Empty;
                            foreach (var itemString in arrayString)
                            {
                                if (itemString != "")
                                    stringValue = stringValue + Utility.HtmlEncoderReplace(itemString.Trim()) + "/";
                            }
                            obj.StringValue = stringValue;
                            obj.Id = 0;
                            obj.AttributeTypeID = 0;
                            at.Add(obj);
                        }
                        else
                        {
                            // Text before "$$" is the value, and the suffix holds id, attribute
                            // type and data type. For example, "Steel$$12-4-Number" gives
                            // StringValue "Steel", Id 12, AttributeTypeID 4 and DataType "Number".
                            // Text without "$$" becomes plain Text with AttributeTypeID 3 and Id
                            // 17.
                            string[] valueSplit = item.Split(new string[] { "$$" }, StringSplitOptions.None);
                            if (Utility.ToInt(valueSplit.Length) == 1)
                            {
                                obj.AttributeTypeID = 3;
                                obj.StringValue = valueSplit[0];
                                obj.DataType = "Text";
                                obj.Id = 17;
                            }
                            else
                            {
                                // This path indexes typeSplit[2], so the suffix must have at least
                                // three '-'-separated parts.
                                var typeSplit = valueSplit[1].Split('-'); // 0 - Id , 1 - att ID, 2 - Datatype
                                obj.AttributeTypeID = Utility.ToInt(typeSplit[1]);//Coming From Database
                                obj.StringValue = valueSplit[0];
                                obj.DataType = typeSplit[2];
                                obj.Id = Utility.ToInt(typeSplit[0]);
                            }
                            at.Add(obj);
                        }
                    }
                    ProductArray[count].ProductAttributes = at;
                    count++;
                }
                objCategoriesAndProducts.Products = ProductArray;
                objCategoriesAndProducts.TotalProductCount = numFound;
                objCategoriesAndProducts.PageingSorting = objPageSort;
                // For both classify by and Related Result in Searching
                if (brandFilter == false)
                {
                    // The second query starts at 0 with rows equal to numFound, so it covers every
                    // match, not just this page. It groups by productbrand, and the groups arrive
                    // under grouped.productbrand.groups.
                    url = string.Format("ProductAttributeValue/select?q=collector%3A*{0}*&wt=json&indent=true&start={1}&rows={2}&group=true&group.field=productbrand", Uri.EscapeDataString(urlParameter.Trim()), 0, numFound);
                }
                else
                {
                    url = string.Format("ProductAttributeValue/select?q=productbrand%3A*{0}*&wt=json&indent=true&start={1}&rows={2}&group=true&group.field=productbrand", Uri.EscapeDataString(urlParameter.Trim()), 0, numFound);
                }
                SolrWebRequest requestBrand = new SolrWebRequest(url, "GET");
                string responseBrand = requestBrand.GetResponse();
                RenreBex.BO.RootObject rootObjectBrand = new RootObject();
                rootObjectBrand = JsonConvert.DeserializeObject<RootObject>(responseBrand);
                List<RenreBex.BO.Group> group = rootObjectBrand.grouped.productbrand.groups;
                List<string> productBrand = new List<string>();
                foreach (RenreBex.BO.Group item in group)
                {
                    // Groups with a null groupValue are skipped. For the others, the brand text is
                    // taken from the first doc's productbrand field rather than from groupValue.
                    if (item.groupValue != null)
                    {
                        productBrand.Add(item.doclist.docs.FirstOrDefault().productbrand);
                    }
                }
                // The default string comparer orders the brands, so the ordering follows the
                // current culture's rules.
                objCategoriesAndProducts.ProductBrand = productBrand.OrderBy(x => x).ToList();  /* To get Sorted by Alphabetically*/
            }
            return objCategoriesAndProducts;
        }

        /// <summary>
        /// Always returns null and reads no state.
        /// </summary>
        public string[] SplitResult()
        {
            return null;
        }

        /// <summary>
        /// Looks up one product by id in the index and returns the ToString text of the doc whose
        /// productid string equals productId. If no doc matches, data is null and the call throws
        /// NullReferenceException.
        /// </summary>
        public string GetURL(int productId)
        {
            string url = string.Format("ProductAttributeValue/select?q=productid%3A{0}&wt=json&indent=true", productId);
            SolrWebRequest request = new SolrWebRequest(url, "GET");
            string response = request.GetResponse();
            RenreBex.BO.RootObject rootObject = new RootObject();
            rootObject = JsonConvert.DeserializeObject<RootObject>(response);
            var data = rootObject.response.docs.Where(x => x.productid == Utility.ToString(productId)).FirstOrDefault();
            return data.ToString();
        }

        /// <summary>
        /// Autocomplete search across the collector, productname, producttitle and productbrand
        /// fields, with highlighting on those fields wrapped in em tags. It returns every doc in
        /// the response as a product carrying its highlight entry and parsed attributes.
        /// </summary>
        public RenreBex.BO.Product[] AutoCompleteSolrProductAttributeValues(string searchProduct)
        {
            // Spaces are not expanded into OR clauses here, so the trimmed text is one wildcard
            // term; only "%20" becomes "*". The %0A sequences below are encoded line breaks
            // between the OR clauses.
            string parameter = searchProduct.Trim().Replace("%20", "*");
            string encodedParameter = Uri.EscapeDataString(parameter);
            string url = string.Format("ProductAttributeValue/select?q=collector%3A*{0}* OR%0A" +
                                        "productname%3A*{0}* OR%0A" +
                                        "producttitle%3A*{0}* OR%0A" +
                                        "productbrand%3A*{0}*%0A%0A%0A" +
                                        "&wt=json&indent=true&hl=true&hl.fl=collector%2C+productname%2Cproducttitle%2Cproductbrand&hl.simple.pre=%3Cem%3E&hl.simple.post=%3C%2Fem%3E", encodedParameter);

            SolrWebRequest request = new SolrWebRequest(url, "GET");
            string response = request.GetResponse();
            RenreBex.BO.RootObject rootObject = new RootObject();
            rootObject = JsonConvert.DeserializeObject<RootObject>(response);
            int docsCount = rootObject.response.docs.Count();
            RenreBex.BO.Product[] ProductArray = new RenreBex.BO.Product[docsCount];
            if (docsCount > 0)
            {
                int count = 0;
                foreach (RenreBex.BO.Doc itemS in rootObject.response.docs)
                {
                    ProductArray[count] = new RenreBex.BO.Product();
                    ProductArray[count].ID = Utility.ToInt(itemS.productid);
                    ProductArray[count].ItemNo = itemS.productname;
                    // The highlighting entry is matched by the doc's id field, not by productid.
                    KeyValuePair<int, Collection> collectionKV = rootObject.Highlighting.Where(x => x.Key == Utility.ToInt(itemS.id)).FirstOrDefault();
                    if (collectionKV.Value.productbrand != null && collectionKV.Value.productbrand.Count() == 1)
                    {
                        // Runs only when exactly one brand snippet exists. It keeps the text
                        // before "$$", strips the index's em tags and re-wraps each exact-case
                        // occurrence of the typed text. For example, "<em>Ste</em>el$$3-1-Text"
                        // with parameter "Ste" becomes "<em>Ste</em>el". Replace is
                        // case-sensitive, so typing "ste" leaves "Steel" unwrapped.
                        string productBrand = collectionKV.Value.productbrand[0].Split(new string[] { "$$" }, StringSplitOptions.None).FirstOrDefault();
                        string brandReplaced = productBrand.Replace("<em>", "").Replace("</em>", "").Replace(parameter, "<em>" + parameter + "</em>");
                        collectionKV.Value.productbrand[0] = brandReplaced;
                    }
                    if (collectionKV.Value.producttitle != null && collectionKV.Value.producttitle.Count() == 1)
                    {
                        // The title keeps the index's own em tags and only drops the part after
                        // "$$".
                        string productTitle = collectionKV.Value.producttitle[0].Split(new string[] { "$$" }, StringSplitOptions.None).FirstOrDefault();
                        collectionKV.Value.producttitle[0] = productTitle;
                    }
                    // The highlight dictionary is keyed by the product's position in the result
                    // array, starting at 0, not by the doc's id.
                    Dictionary<int, Collection> highlight = new Dictionary<int, Collection>();
                    highlight.Add(count, collectionKV.Value);
                    ProductArray[count].SolrHighlight = highlight;
                    List<string> strSearch = new List<string>();
                    if (itemS.producttitle != "")
                        strSearch.Add(itemS.producttitle);
                    if (itemS.productdetails != "")
                        strSearch.Add(itemS.productdetails);
                    if (itemS.productapplication != "")
                        strSearch.Add(itemS.productapplication);
                    if (itemS.productbrand != "")
                        strSearch.Add(itemS.productbrand);
                    if (itemS.productimage != "")
                        strSearch.Add(itemS.productimage);
                    if (itemS.applications != "")
                        strSearch.Add(itemS.applications);
                    if (itemS.description != "")
                        strSearch.Add(itemS.description);
                    if (itemS.features != "")
                        strSearch.Add(itemS.features);
                    if (itemS.longdescription != "")
                        strSearch.Add(itemS.longdescription);
                    if (itemS.url != "")
                        strSearch.Add(itemS.url);
                    List<RenreBex.BO.ProductAttribute> at = new List<RenreBex.BO.ProductAttribute>();
                    RenreBex.BO.ProductAttribute obj = null;

                    foreach (string item in strSearch)
                    {
                        obj = new RenreBex.BO.ProductAttribute();
                        if (item.Contains('|'))
                        {
                            var pathAtt = item.Split('~')[1].Replace('|', '+');
                            var arrayString = pathAtt.Split('+');
                            string stringValue = string.Empty;
                            foreach (var itemString in arrayString)
                            {
                                if (itemString != "")
                                    stringValue = stringValue + Utility.HtmlEncoderReplace(itemString.Trim()) + "/";
                            }
                            obj.StringValue = stringValue;
                            obj.Id = 0;
                            obj.AttributeTypeID = 0;
                            at.Add(obj);
                        }
                        else
                        {
                            // Unlike the other search methods, a value without "$$" is read
                            // entirely as the '-'-separated suffix, and StringValue is left empty.
                            // For example, "12-4-Number" gives Id 12, AttributeTypeID 4 and
                            // DataType "Number".
                            string[] valueSplit = item.Split(new string[] { "$$" }, StringSplitOptions.None);
                            string[] typeSplit;
                            if (Utility.ToInt(valueSplit.Length) == 1)
                            {
                                typeSplit = valueSplit[0].Split('-');
                                obj.StringValue = "";
                            }
                            else
                            {
                                typeSplit = valueSplit[1].Split('-'); // 0 - Id , 1 - att ID, 2 - Datatype
                                obj.StringValue = valueSplit[0];
                            }
                            obj.Id = Utility.ToInt(typeSplit[0]);
                            // A value with exactly two '-' fields passes this check but has no
                            // index 2, so its data type falls back to Text.
                            if (typeSplit.Count() > 1)
                            {
                                obj.AttributeTypeID = Utility.ToInt(typeSplit[1]);//Coming From Database                       
                                obj.DataType = typeSplit.Count() > 2 ? typeSplit[2] : "Text";
                            }
                            else
                            {
                                // With a single field, the whole text went to Id through
                                // Utility.ToInt, and the type defaults to AttributeTypeID 17 with
                                // Text. This differs from the defaults of 3 and Id 17 used in the
                                // other two search methods.
                                obj.AttributeTypeID = 17;
                                obj.DataType = "Text";
                            }
                            at.Add(obj);
                        }
                    }
                    ProductArray[count].ProductAttributes = at;
                    count++;
                }
            }
            return ProductArray;
        }

        /// <summary>
        /// Re-runs the collector search for one page, restricted to the brands listed in brandList
        /// separated by ':'. The returned object has the same shape as the plain search but no
        /// brand list.
        /// </summary>
        public RenreBex.BO.CategoriesAndProducts BrandFilters(string searchProduct, PageingSorting objPageSort, string brandList)
        {
            string urlParameter = string.Empty;
            string url = string.Empty;
            string[] brand = brandList.Split(':');
            string brandListString = string.Empty;
            int many = 0;
            // Empty entries are skipped, so leading, trailing or doubled colons add nothing, and
            // many only marks whether a first brand has been written. For example, "A:B:" builds '
            // productbrand:$A$OR productbrand:$B$'.
            foreach (string itemBrand in brand)
            {
                if (itemBrand != "")
                {
                    if (many != 0)
                    {
                        brandListString = brandListString + "OR productbrand:$" + itemBrand + "$";
                    }
                    else
                    {
                        brandListString = brandListString + " productbrand:$" + itemBrand + "$";
                        many++;
                    }
                }
            }
            // The '$' placeholders become double quotes so each brand is matched as a phrase,
            // giving ' productbrand:"A"OR productbrand:"B"' for the example above.
            brandListString = brandListString.Replace('$', '"');
            // Same term rewriting as the plain search, and the URL-encoded quote "%22" is also
            // removed.
            urlParameter = searchProduct.Replace("%20", "*").Replace(" ", "* OR collector:*").Replace("(", "").Replace(")", "").Replace("\"", "").Replace("%22","");
            // The brand clause is escaped separately and passed as fq, argument 3, which filters
            // the matches without affecting ranking by the collector query.
            url = string.Format("ProductAttributeValue/select?q=collector%3A*{0}*&fq={3}&wt=json&indent=true&start={1}&rows={2} ", Uri.EscapeDataString(urlParameter.Trim()), objPageSort.Index * objPageSort.RecordPerPage, objPageSort.RecordPerPage, Uri.EscapeDataString(brandListString));
            SolrWebRequest request = new SolrWebRequest(url, "GET");
            string response = request.GetResponse();
            RenreBex.BO.RootObject rootObject = new RootObject();
            rootObject = JsonConvert.DeserializeObject<RootObject>(response);
            int docsCount = rootObject.response.docs.Count();
            int numFound = rootObject.response.numFound;
            RenreBex.BO.Product[] ProductArray = new RenreBex.BO.Product[docsCount];
            RenreBex.BO.CategoriesAndProducts objCategoriesAndProducts = new RenreBex.BO.CategoriesAndProducts();
            objCategoriesAndProducts.TotalProductCount = numFound;
            if (docsCount > 0)
            {
                int count = 0;
                foreach (RenreBex.BO.Doc itemS in rootObject.response.docs)
                {
                    ProductArray[count] = new RenreBex.BO.Product();
                    ProductArray[count].ID = Utility.ToInt(itemS.productid);
                    ProductArray[count].ItemNo = itemS.productname;
                    List<string> strSearch = new List<string>();
                    if (itemS.producttitle != "")
                        strSearch.Add(itemS.producttitle);
                    if (itemS.productdetails != "")
                        strSearch.Add(itemS.productdetails);
                    if (itemS.productapplication != "")
                        strSearch.Add(itemS.productapplication);
                    if (itemS.productbrand != "")
                        strSearch.Add(itemS.productbrand);
                    if (itemS.productimage != "")
                        strSearch.Add(itemS.productimage);
                    if (itemS.applications != "")
                        strSearch.Add(itemS.applications);
                    if (itemS.description != "")
                        strSearch.Add(itemS.description);
                    if (itemS.features != "")
                        strSearch.Add(itemS.features);
                    if (itemS.longdescription != "")
                        strSearch.Add(itemS.longdescription);
                    if (itemS.url != "")
                        strSearch.Add(itemS.url);
                    List<RenreBex.BO.ProductAttribute> at = new List<RenreBex.BO.ProductAttribute>();
                    RenreBex.BO.ProductAttribute obj = null;

                    foreach (string item in strSearch)
                    {
                        obj = new RenreBex.BO.ProductAttribute();
                        if (item.Contains('|'))
                        {
                            var pathAtt = item.Split('~')[1].Replace('|', '+');
                            var arrayString = pathAtt.Split('+');
                            string stringValue = string.Empty;
                            foreach (var itemString in arrayString)
                            {
                                if (itemString != "")
                                    stringValue = stringValue + Utility.HtmlEncoderReplace(itemString.Trim()) + "/";
                            }
                            obj.StringValue = stringValue;
                            obj.Id = 0;
                            obj.AttributeTypeID = 0;
                            at.Add(obj);
                        }
                        else
                        {
                            string[] valueSplit = item.Split(new string[] { "$$" }, StringSplitOptions.None);
                            if (Utility.ToInt(valueSplit.Length) == 1)
                            {
                                obj.AttributeTypeID = 3;
                                obj.StringValue = valueSplit[0];
                                obj.DataType = "Text";
                                obj.Id = 17;
                            }
                            else
                            {
                                var typeSplit = valueSplit[1].Split('-'); // 0 - Id , 1 - att ID, 2 - Datatype
                                obj.AttributeTypeID = Utility.ToInt(typeSplit[1]);//Coming From Database
                                obj.StringValue = valueSplit[0];
                                obj.DataType = typeSplit[2];
                                obj.Id = Utility.ToInt(typeSplit[0]);
                            }
                            at.Add(obj);
                        }
                    }
                    ProductArray[count].ProductAttributes = at;
                    count++;
                }
                objCategoriesAndProducts.Products = ProductArray;
                objCategoriesAndProducts.TotalProductCount = numFound;
                objCategoriesAndProducts.PageingSorting = objPageSort;
            }

            return objCategoriesAndProducts;
        }

        /// <summary>
        /// Passes the wish-list entry to the data layer. When the DataSet validates, the first cell
        /// of table 0's first row becomes its ID. The same object is returned either way, so on
        /// failure its ID is unchanged.
        /// </summary>
        public WishList AddToShopperWishList(WishList objWishList)
        {
            DataSet set = this.objProduct.AddToShopperWishList(objWishList);
            if (Utility.ValidateDataSet(set))
            {
                objWishList.ID = Utility.ToInt(set.Tables[0].Rows[0][0]);
            }
            return objWishList;
        }
    }
}
