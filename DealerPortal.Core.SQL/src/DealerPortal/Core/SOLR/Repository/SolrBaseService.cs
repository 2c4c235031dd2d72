/*
 * Turns search parameters, site settings and encoded query strings into SolrNet filter, facet,
 * sort and query objects for a product index. The constructor starts the product core once and
 * takes the resulting operations object as a SolrServer. Later helpers build filters from this
 * shared setup. BuildDefaultFilters supplies the website join and the Sellable/Stock rules. The
 * BuildFilterQueries overloads add facet selections or numeric ranges, and BuildFacetQueries,
 * GetCategoryFacet and SelectedFacetRange decide which counts Solr returns.
 * BuildMultipleCriteriaQuery and its Eseller variant decode "+"-joined field:value strings into
 * nested AND/OR queries and fall back to a raw query on malformed input.
 */
using DealerPortal.Core.SOLR.Infrastructure;
using DealerPortal.Core.SQL.Repository;
using DealerPortal.Model.Datastructure;
using DealerPortal.Model.Datastructure.Category;
using DealerPortal.Model.Datastructure.Common;
using SolrNet;
using SolrNet.Impl;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace DealerPortal.Core.SOLR.Repository
{
    public class SolrBaseService : ISolrBaseService
    {

        /// <summary>
        /// Read once per AppDomain from appSettings. The constructor appends "solr/" with no
        /// separator, so SolrUrl must end with a slash for the core address to be well formed.
        /// </summary>
        public static string SolrUrl = ConfigurationManager.AppSettings["SolrUrl"];
        public static string SolrCore = ConfigurationManager.AppSettings["SolrCore"];

        /// <summary>
        /// Cast from the operations instance resolved through the service locator. It is available
        /// to derived services for running queries.
        /// </summary>
        protected SolrServer<Model.Datastructure.Product.SolrProduct> SolrProduct;

        /// <summary>
        /// Start must run before the service-locator lookup, so that an ISolrOperations for
        /// SolrProduct is registered when it is resolved. The explicit cast throws
        /// InvalidCastException if the registered implementation is not a
        /// SolrServer&lt;SolrProduct&gt;.
        /// </summary>
        public SolrBaseService()
        {
            var solrInstnace = new Instance<Model.Datastructure.Product.SolrProduct>();
            solrInstnace.Start(SolrUrl + "solr/" + SolrCore);
            var _solrOperationProduct = Microsoft.Practices.ServiceLocation.ServiceLocator.Current.GetInstance<ISolrOperations<Model.Datastructure.Product.SolrProduct>>();
            SolrProduct = (SolrServer<Model.Datastructure.Product.SolrProduct>)_solrOperationProduct;

        }

        /// <summary>
        /// Same default filters as BuildDefaultFilters, returned as an array instead of a List.
        /// </summary>
        protected internal ICollection<ISolrQuery> BuildFilterQueries(int WebsiteId, ISiteSettingsEntityRepository SiteSettingsEntityRepository)
        {
            return BuildDefaultFilters(WebsiteId, SiteSettingsEntityRepository).ToArray();
        }

        /// <summary>
        /// Every result carries a Solr join that keeps only ProductIds listed for this website in
        /// the WebProducts core, plus Sellable:Y. For WebsiteId 7 the join text is "{!join
        /// from=ProductId to=ProductId fromIndex=WebProducts}WebsiteId:7".
        /// </summary>
        protected internal List<ISolrQuery> BuildDefaultFilters(int WebsiteId, ISiteSettingsEntityRepository SiteSettingsEntityRepository)
        {
            // The setting name is compared in lower case, so any capitalisation of "Display Out Of
            // Stock Products" matches. Only the first match for the website is used.
            var outOfStockSetting = SiteSettingsEntityRepository.GetMany(x => x.Name.ToLower() == "display out of stock products" && x.WebsiteID == WebsiteId).FirstOrDefault();
            // A missing setting becomes the empty string, which is not "yes", so Stock:Y is then
            // applied.
            var checkDisplayOutOfStockProduct = outOfStockSetting != null ? outOfStockSetting.Value : "";

            // Only a value of "yes", in any case, lets out-of-stock products through. Any other
            // value, such as "true", keeps the stock filter.
            bool displaystock = checkDisplayOutOfStockProduct.ToLower() == "yes" ? true : false;

            if (displaystock)
            {
                return new List<ISolrQuery>() {
                                               (new SolrQuery("{!join from=ProductId to=ProductId fromIndex=WebProducts}WebsiteId:" + WebsiteId)),
                                                (new SolrQueryByField("Sellable","Y"))
                                             };
            }
            else
            {
                return new List<ISolrQuery>() {
                                              (new SolrQuery("{!join from=ProductId to=ProductId fromIndex=WebProducts}WebsiteId:" + WebsiteId)),
                                               (new SolrQueryByField("Sellable","Y")),
                                               (new SolrQueryByField("Stock","Y"))
                                            };
            }
        }

        /// <summary>
        /// Each selected facet becomes an in-list filter. For example, Color = "Red,Blue_2CGreen"
        /// gives Color IN ("Red", "Blue,Green"), because "_2C" is restored to a literal comma only
        /// after splitting on real commas. Spaces are stripped from the key to form the field name.
        /// </summary>
        protected internal ICollection<ISolrQuery> BuildFilterQueries(SearchParameters parameters, List<string> RangeKey, int WebsiteId, ISiteSettingsEntityRepository SiteSettingsEntityRepository)
        {
            var defaultFilters = BuildDefaultFilters(WebsiteId, SiteSettingsEntityRepository);
            var list = new List<ISolrQuery>();

            var fq = parameters.Facets.Select(p => new SolrQueryInList(
                                p.Key.Replace(" ", ""),
                                p.Value.Split(',').Select(s => s.Replace("_2C", ",")).ToArray()
                            )).ToList();

            // Field names are compared after spaces were removed, so a key must already read
            // "Parts_Brand", "Parts_Equipment" or "Parts_Model" to match.
            var compare = fq.Where(x => x.FieldName == "Parts_Brand" || x.FieldName == "Parts_Equipment" || x.FieldName == "Parts_Model").Count();
            if (compare > 0)
            {
                // When any part-finder field is selected, each in-list query goes in as its own
                // filter entry instead of one combined AND.
                list.AddRange(fq);
            }
            else
            {
                list.Add(new SolrMultipleCriteriaQuery(fq, "AND"));
            }

            // The default website, Sellable and Stock filters are always appended as one AND group
            // after the facet filters.
            list.Add(new SolrMultipleCriteriaQuery(defaultFilters, "AND"));

            return list;
        }

        /// <summary>
        /// FieldKey wins. Range facets are read only when FieldKey is null or empty, and the result
        /// then carries the website join but no Sellable or Stock filter.
        /// </summary>
        protected internal ICollection<ISolrQuery> BuildFilterQueries(SearchParameters parameters, List<string> FieldKey, List<string> RangeKey, int WebsiteId)
        {
            var fq = new List<ISolrQuery>();
            if (FieldKey != null && FieldKey.Count() > 0)
            {
                var fq1 = parameters.Facets.Where(f => FieldKey.Contains(f.Key)).Select(p => new SolrQueryInList(
                                p.Key.Replace(" ", ""),
                                p.Value.Split(',').Select(s => s.Replace("_2C", ",")).ToArray()
                            ));
                fq.AddRange(fq1);
            }
            else if (RangeKey != null && RangeKey.Count() > 0)
            {
                var rangeKey = parameters.Facets.Where(f => RangeKey.Contains(f.Key)).Select(p => p);
                // When no facet key is in RangeKey, FirstOrDefault yields a default pair whose Key
                // is null, which skips the range parsing.
                if (rangeKey != null && rangeKey.FirstOrDefault().Key != null)
                {
                    foreach (var f in rangeKey)
                    {
                        var valueS = f.Value.Split(',');
                        foreach (var v in valueS)
                        {
                            var datadelFrom = v.Replace("TO", "-").Split(',');
                            for (int j = 0; j < datadelFrom.Count(); j++)
                            {
                                // "TO" is rewritten to "-" and the text split on '-'. For example,
                                // "10 TO 50" gives ["10 ", " 50"], a decimal range 10..50. A value
                                // whose text splits into anything other than two parts, such as a
                                // negative bound, adds no filter.
                                var value = datadelFrom[j].Replace("TO", "-").Split('-');
                                if (value.Count() == 2)
                                {
                                    // An open upper bound such as "100 TO *" cannot be converted
                                    // to decimal, so it is sent as a string range ending in "*".
                                    if (value[1].Trim() == "*")
                                    {
                                        var rangeQuery = new SolrQueryByRange<string>(f.Key, Convert.ToString(value[0].Trim()), Convert.ToString(value[1].Trim()));
                                        fq.Add(rangeQuery);
                                    }
                                    else
                                    {
                                        // Non-numeric bounds make Convert.ToDecimal throw
                                        // FormatException, which is not caught in this method.
                                        var rangeQuery = new SolrQueryByRange<decimal>(f.Key, Convert.ToDecimal(value[0].Trim()), Convert.ToDecimal(value[1].Trim()));
                                        fq.Add(rangeQuery);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Website join as in BuildDefaultFilters, wrapped in a one-member AND group.
            var filter = new SolrQuery[] {
                                               new SolrQuery("{!join from=ProductId to=ProductId fromIndex=WebProducts}WebsiteId:" + WebsiteId)
                                        } ;

            fq.Add(new SolrMultipleCriteriaQuery(filter, "AND"));
            return fq;
        }

        /// <summary>
        /// Field facets get MinCount 1, so zero-count values are left out, and null names are
        /// skipped. Range facet entries use the form "low-high", with no "TO". For example, "0-100"
        /// becomes a decimal facet range and "500-*" a string one. Entries that do not split into
        /// exactly two parts are ignored.
        /// </summary>
        protected internal ICollection<ISolrFacetQuery> BuildFacetQueries(List<string> FieldFacet, IDictionary<string, List<string>> RangeFacet)
        {
            var fq = new List<ISolrFacetQuery>();
            if (FieldFacet != null)
                fq = FieldFacet
                            .Where(x => x != null)
                            .Select(f => new SolrFacetFieldQuery(f) { MinCount = 1 })
                            .Cast<ISolrFacetQuery>()
                            .ToList();

            if (RangeFacet != null)
            {
                foreach (var r in RangeFacet)
                {
                    foreach (var a in r.Value)
                    {
                        var values = a.Split('-');

                        if (values.Count() == 2)
                        {
                            if (values[1] == "*")
                            {
                                var rangeQuery = new SolrQueryByRange<string>(r.Key, values[0], values[1]);
                                fq.Add(new SolrFacetQuery(rangeQuery));
                                continue;
                            }

                            var rangeQuery1 = new SolrQueryByRange<decimal>(r.Key, Convert.ToDecimal(values[0]), Convert.ToDecimal(values[1]));
                            fq.Add(new SolrFacetQuery(rangeQuery1));
                        }

                    }
                }


            }




            return fq;
        }

        /// <summary>
        /// One exact-match field query per part-finder selection, with the DropDownName as the
        /// field and Value as the term.
        /// </summary>
        protected internal ICollection<ISolrQuery> GetFilter(List<PartFinder> SelectedValues)
        {
            var Query = new List<ISolrQuery>();
            foreach (var p in SelectedValues)
            {
                Query.Add(new SolrQueryByField(p.DropDownName, p.Value));
            }
            return Query.ToArray();
        }

        protected internal ICollection<ISolrFacetQuery> GetFacet(string field)
        {
            var f = new List<ISolrFacetQuery>();

            f.Add(new SolrFacetFieldQuery(field) { MinCount = 1 });

            return f;
        }

        /// <summary>
        /// Sort is a comma-separated list, and each piece is passed to SortOrder.Parse. For
        /// example, "Price asc,Name desc" yields two orders in that sequence. A null Sort throws
        /// before any parsing.
        /// </summary>
        protected internal SortOrder[] GetSelectedSort(SearchParameters parameters)
        {
            var a = new List<SortOrder>();

            foreach (var s in parameters.Sort.Split(','))
            {
                a.Add(SortOrder.Parse(s));
            }
            return a.ToArray();
        }

        /// <summary>
        /// Deferred LINQ projection, so the keys are read from parameters.Facets each time the
        /// result is enumerated.
        /// </summary>
        protected internal IEnumerable<string> SelectedFacetFields(SearchParameters parameters)
        {

            return parameters.Facets.Select(f => f.Key);
        }

        /// <summary>
        /// Returns null for a null range map. Otherwise it returns a map with at most one entry:
        /// the first range facet whose key is not already a selected facet. An empty map means
        /// every range is already selected.
        /// </summary>
        protected internal IDictionary<string, List<string>> SelectedFacetRange(IDictionary<string, List<string>> _FacetRange, SearchParameters parameters)
        {
            IDictionary<string, List<string>> a = new Dictionary<string, List<string>>();
            if (_FacetRange != null)
            {


                var abc = _FacetRange.Where(f => !parameters.Facets.Select(g => g.Key).Contains(f.Key)).FirstOrDefault();

                // A null Key is the default pair returned by FirstOrDefault, meaning nothing was
                // left to add.
                if (abc.Key != null)
                    a.Add(abc);
                return a;
            }
            else
                return null;
        }

        /// <summary>
        /// Both strings are '+'-joined terms of the form field:value, in which "_co_" stands for
        /// ':' and, in values, "%2B" stands for '+'. For example, "Brand:Acme+Size:3_co_4" becomes
        /// Brand:Acme AND Size:"3:4". The two decoded groups are joined as (QueryTwo OR QueryOne).
        /// If either string is empty, the result matches all documents.
        /// </summary>
        protected internal ISolrQuery BuildMultipleCriteriaQuery(string QueryOne, string QueryTwo)
        {
            if (!string.IsNullOrEmpty(QueryOne) && !string.IsNullOrEmpty(QueryTwo))
            {
                var QueryOneList = QueryOne.Split('+').ToList();
                var QueryTwoList = QueryTwo.Split('+').ToList();

                try
                {
                    var QueryOneSubqueryList = new List<ISolrQuery>();
                    // Only the first two ':'-separated parts of a term are used, which is why
                    // literal colons must be encoded as "_co_". A term with no ':' throws in
                    // ElementAt(1), which the catch below handles.
                    var QueryOneDetailQueryList = QueryOneList.Where(f => !f.Contains("ProductId:")).Select(f => new SolrQueryByField(f.Split(':').ElementAt(0).Replace("_co_", ":"), f.Split(':').ElementAt(1).Replace("_co_", ":").Replace("%2B", "+"))).ToList();
                    if (QueryOneList.Count(f => f.Contains("ProductId:")) > 0)
                    {
                        // Terms containing "ProductId:" are passed through as raw Solr syntax
                        // rather than as field queries. Only the first such term is kept.
                        QueryOneSubqueryList.Add(new SolrQuery(QueryOneList.Where(f => f.Contains("ProductId:")).FirstOrDefault().ToString()));
                    }
                    QueryOneSubqueryList.Add(new SolrMultipleCriteriaQuery(QueryOneDetailQueryList, "AND"));
                    var q1 = new SolrMultipleCriteriaQuery(QueryOneSubqueryList, "AND");


                    var QueryTwoSubqueryList = new List<ISolrQuery>();
                    var QueryTwoDetailQueryList = QueryTwoList.Where(f => !f.Contains("ProductId:")).Select(f => new SolrQueryByField(f.Split(':').ElementAt(0).Replace("_co_", ":"), f.Split(':').ElementAt(1).Replace("_co_", ":").Replace("%2B", "+"))).ToList();
                    if (QueryTwoList.Count(f => f.Contains("ProductId:")) > 0)
                    {
                        QueryTwoSubqueryList.Add(new SolrQuery(QueryTwoList.Where(f => f.Contains("ProductId:")).FirstOrDefault().ToString()));
                    }
                    QueryTwoSubqueryList.Add(new SolrMultipleCriteriaQuery(QueryTwoDetailQueryList, "AND"));
                    var q2 = new SolrMultipleCriteriaQuery(QueryTwoSubqueryList, "AND");


                    var Query = new SolrMultipleCriteriaQuery(new List<ISolrQuery>() { q2, q1 }, "OR");


                    return Query;
                }
                catch
                {
                    // Any parse failure falls back to sending QueryOne unchanged as a raw query,
                    // and QueryTwo is dropped.
                    return new SolrQuery(QueryOne);
                }

            }
            else
                return SolrQuery.All;
        }

        /// <summary>
        /// CategoryData is always the first facet, with MinCount 1. Any facets the caller supplies
        /// follow it.
        /// </summary>
        protected internal ICollection<ISolrFacetQuery> GetCategoryFacet(ICollection<ISolrFacetQuery> Facet = null)
        {
            var f = new List<ISolrFacetQuery>();
            f.Add(new SolrFacetFieldQuery("CategoryData") { MinCount = 1 });
            if (Facet != null)
            {
                f.AddRange(Facet);
            }
            return f;
        }

        /// <summary>
        /// Same Sellable/Stock rule as BuildDefaultFilters, but without the website join. Passing
        /// true leaves only Sellable:Y.
        /// </summary>
        protected internal List<ISolrQuery> GetFacetFilter(bool displaystock)
        {
            var fq = new List<ISolrQuery>() {
                                               (new SolrQueryByField("Sellable","Y"))
                                            };
            if (!displaystock)
            {
                fq = new List<ISolrQuery>() {
                                               (new SolrQueryByField("Sellable","Y")),
                                               (new SolrQueryByField("Stock","Y"))
                                            };
            }

            return fq;
        }

        /// <summary>
        /// Extra request parameter asking Solr for an XML response.
        /// </summary>
        protected internal IEnumerable<KeyValuePair<string, string>> GetExtraPramEx()
        {
            Dictionary<string, string> hParams = new Dictionary<string, string>();
            hParams.Add("wt", "xml");
            return hParams;
        }

        protected internal IEnumerable<KeyValuePair<string, string>> GetSearchExtraParam()
        {
            // Fields is a non-empty literal, so the check always passes and the result is the
            // wt=xml pair. The boost list itself is not sent.
            var Fields = "Search_Keywords^25 Product_title^20 Description^25 CatalogItemNo^10 text";
            if (Fields != null && Fields.ToString().Trim() != "")
            {
                Dictionary<string, string> hParams = new Dictionary<string, string>();
                hParams.Add("wt", "xml");
                return hParams;
            }
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Picks the direct children of CategoryId and copies CategoryImage1 into Image. When the
        /// source repeats a category, it keeps only the first occurrence of each Id, in source
        /// order.
        /// </summary>
        public ICollection<SubCategory> GetSubCategoryList(int CategoryId, List<SubCategory> SolrCategoryData)
        {
            var subCatFilter = SolrCategoryData.Where(y => y.ParentCatId == CategoryId).Select(x => new SubCategory()
            {
                Name = x.Name,
                Id = x.Id,
                CategoryLevel = x.CategoryLevel,
                Image = x.CategoryImage1,
                ParentCatId = x.ParentCatId,
                Sort = x.Sort
            }).ToList();

            return subCatFilter.GroupBy(x => x.Id).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// Unlike BuildMultipleCriteriaQuery, this runs when either string is non-empty. An empty
        /// QueryTwo yields only the QueryOne group, wrapped in a one-member OR. Decoding rules and
        /// the raw-query fallback match BuildMultipleCriteriaQuery.
        /// </summary>
        public ISolrQuery BuildMultipleCriteriaQueryforEseller(string QueryOne, string QueryTwo)
        {
            if (!string.IsNullOrEmpty(QueryOne) || !string.IsNullOrEmpty(QueryTwo))
            {
                var QueryOneList = QueryOne.Split('+').ToList();

                var QueryTwoList = new List<string>();
                // An empty QueryTwo leaves the list empty. Splitting "" would instead produce one
                // empty term, which would then fail the ':' parsing.
                if (QueryTwo != "")
                {
                    QueryTwoList = QueryTwo.Split('+').ToList();
                }
                try
                {
                    var QueryOneSubqueryList = new List<ISolrQuery>();
                    var QueryOneDetailQueryList = QueryOneList.Where(f => !f.Contains("ProductId:")).Select(f => new SolrQueryByField(f.Split(':').ElementAt(0).Replace("_co_", ":"), f.Split(':').ElementAt(1).Replace("_co_", ":").Replace("%2B", "+"))).ToList();
                    if (QueryOneList.Count(f => f.Contains("ProductId:")) > 0)
                    {
                        QueryOneSubqueryList.Add(new SolrQuery(QueryOneList.Where(f => f.Contains("ProductId:")).FirstOrDefault().ToString()));
                    }
                    QueryOneSubqueryList.Add(new SolrMultipleCriteriaQuery(QueryOneDetailQueryList, "AND"));
                    var q1 = new SolrMultipleCriteriaQuery(QueryOneSubqueryList, "AND");


                    var QueryTwoSubqueryList = new List<ISolrQuery>();

                    var QueryTwoDetailQueryList = new List<SolrQueryByField>();
                    if (QueryTwoList.Count() != 0)
                    {
                        QueryTwoDetailQueryList = QueryTwoList.Where(f => !f.Contains("ProductId:")).Select(f => new SolrQueryByField(f.Split(':').ElementAt(0).Replace("_co_", ":"), f.Split(':').ElementAt(1).Replace("_co_", ":").Replace("%2B", "+"))).ToList();
                        if (QueryTwoList.Count(f => f.Contains("ProductId:")) > 0)
                        {
                            QueryTwoSubqueryList.Add(new SolrQuery(QueryTwoList.Where(f => f.Contains("ProductId:")).FirstOrDefault().ToString()));
                        }
                        QueryTwoSubqueryList.Add(new SolrMultipleCriteriaQuery(QueryTwoDetailQueryList, "AND"));
                        var q2 = new SolrMultipleCriteriaQuery(QueryTwoSubqueryList, "AND");
                        var Query = new SolrMultipleCriteriaQuery(new List<ISolrQuery>() { q2, q1 }, "OR");
                        return Query;
                    }
                    // Reached only when QueryTwo contributed no terms, so the OR group holds just
                    // the QueryOne criteria.
                    var q3 = new SolrMultipleCriteriaQuery(new List<ISolrQuery>() { q1 }, "OR");
                    return q3;

                }
                catch
                {
                    return new SolrQuery(QueryOne);
                }

            }
            else
                return SolrQuery.All;
        }
    }
}
