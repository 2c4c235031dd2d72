namespace DealerPortal.Model.Datastructure.Category
{
    using DealerPortal.Model.Contracts.Category;
    using DealerPortal.Model.Datastructure.Product;
    using DealerPortal.Model.DataStructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Category Model
    /// </summary>
    public class Category : BaseEntity, ICategory
    {
        /// <summary>
        /// CategoryFilters starts as an empty list so callers can add to it without a null check.
        /// The other lists start null.
        /// </summary>
        public Category()
        {
            CategoryFilters = new List<FilterCategory>();          
        }
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id { set; get; }

        /// <summary>
        /// Gets or sets the parent category id.
        /// </summary>
        /// <value>
        /// The parent category id.
        /// </value>
        public int ParentCategoryId { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>
        /// The level.
        /// </value>
        public int Level { get; set; }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        /// <value>
        /// The sort order.
        /// </value>
        public int SortOrder { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the meta keywords.
        /// </summary>
        /// <value>
        /// The meta keywords.
        /// </value>
        public string MetaKeywords { get; set; }

        /// <summary>
        /// Gets or sets the image1.
        /// </summary>
        /// <value>
        /// The image1.
        /// </value>
        public string Image1 { get; set; }

        /// <summary>
        /// Gets or sets the image2.
        /// </summary>
        /// <value>
        /// The image2.
        /// </value>
        public string Image2 { get; set; }

        /// <summary>
        /// Gets or sets the solr sub category.
        /// </summary>
        /// <value>
        /// The solr sub category.
        /// </value>
        public List<Category> SolrSubCategory { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the search.
        /// </summary>
        /// <value>
        /// The search.
        /// </value>
        public SearchParameters Search { get; set; }

        /// <summary>
        /// Gets or sets the total count.
        /// </summary>
        /// <value>
        /// The total count.
        /// </value>
        public int TotalCount { get; set; }

        /// <summary>
        /// Gets or sets the did you mean.
        /// </summary>
        /// <value>
        /// The did you mean.
        /// </value>
        public string DidYouMean { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [query error].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [query error]; otherwise, <c>false</c>.
        /// </value>
        public bool QueryError { get; set; }

        /// <summary>
        /// Gets or sets the route URL.
        /// </summary>
        /// <value>
        /// The route URL.
        /// </value>
        public string RouteUrl { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is ajax request.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ajax request; otherwise, <c>false</c>.
        /// </value>
        public bool IsAjaxReq { get; set; }

        /// <summary>
        /// Gets or sets the star value.
        /// </summary>
        /// <value>
        /// The star value.
        /// </value>
        public int StarValue { get; set; }

        /// <summary>
        /// Gets or sets the rate count.
        /// </summary>
        /// <value>
        /// The rate count.
        /// </value>
        public int RateCount { get; set; }

        /// <summary>
        /// Gets or sets the product identifier.
        /// </summary>
        /// <value>
        /// The product identifier.
        /// </value>
        public int ProductId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is parent.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is parent; otherwise, <c>false</c>.
        /// </value>
        public bool IsParent { get; set; }

        /// <summary>
        /// Gets or sets the category image.
        /// </summary>
        /// <value>
        /// The category image.
        /// </value>
        public string CategoryImage { get; set; }

        /// <summary>
        /// Gets or sets the view identifier.
        /// </summary>
        /// <value>
        /// The view identifier.
        /// </value>
        public int ViewId { get; set; }

        /// <summary>
        /// Gets or sets the type of the view.
        /// </summary>
        /// <value>
        /// The type identifier.
        /// </value>
        public int ViewTypeId { get; set; }

        /// <summary>
        /// Gets or sets the type of the view.
        /// </summary>
        /// <value>
        /// The name of the view type.
        /// </value>
        public int ViewTypeName { get; set; }

        /// <summary>
        /// Gets or sets the ciew HTML.
        /// </summary>
        /// <value>
        /// The ciew HTML.
        /// </value>
        public string CiewHtml { get; set; }

        /// <summary>
        /// Gets or sets the products.
        /// </summary>
        /// <value>
        /// The products.
        /// </value>
        public List<SolrProduct> Products { get; set; }

        /// <summary>
        /// Gets or sets the facets.
        /// </summary>
        /// <value>
        /// The facets.
        /// </value>
        public List<Facet> Facets { get; set; }

        /// <summary>
        /// Gets or sets the sub category.
        /// </summary>
        /// <value>
        /// The sub category.
        /// </value>
        public List<SubCategory> SubCategory { get; set; }

        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>
        /// The attributes.
        /// </value>
        public List<CategoryAttributes> Attributes { get; set; }

        /// <summary>
        /// Gets or sets the HTML.
        /// </summary>
        /// <value>
        /// The HTML.
        /// </value>
        public string HTML { get; set; }

        /// <summary>
        /// Gets or sets the custom URL.
        /// </summary>
        /// <value>
        /// The custom URL.
        /// </value>
        public string CustomURL { get; set; }

        /// <summary>
        /// Gets or sets the categorybread crumb.
        /// </summary>
        /// <value>
        /// The categorybread crumb.
        /// </value>
        public List<string> CategorybreadCrumb { get; set; }

        /// <summary>
        /// Gets or sets the filters.
        /// </summary>
        /// <value>
        /// The filters.
        /// </value>
        public List<Filter> Filters { get; set; }

        /// <summary>
        /// Gets or sets the filter range.
        /// </summary>
        /// <value>
        /// The filter range.
        /// </value>
        public List<FilterRange> FilterRange { get; set; }

        /// <summary>
        /// Gets or sets the best selling products.
        /// </summary>
        /// <value>
        /// The best selling products.
        /// </value>
        public List<SolrProduct> BestSellingProducts { get; set; }

        /// <summary>
        /// Gets or sets the meta title.
        /// </summary>
        public string MetaTitle { get; set; }

        /// <summary>
        /// Gets or sets the meta description.
        /// </summary>
        public string MetaDescription { get; set; }

        /// <summary>
        /// Gets or sets the meta keyword.
        /// </summary>
        public string MetaKeyword { get; set; }

        public string EncodedUrl { get; set; }

        public List<FilterCategory> CategoryFilters { get; set; }

        public int LayoutType { get; set; }

        public bool? IsOutStock { get; set; }

        /// <summary>
        /// Builds the facet range.
        /// </summary>
        /// <param name="rangeFacet">The range facet.</param>
        /// <returns></returns>
        public Dictionary<string, List<string>> BuildFacetRange(IEnumerable<FilterRange> rangeFacet)
        {
            // A null input returns null rather than an empty dictionary, so callers must check for
            // null. An empty input returns an empty dictionary.
            if (rangeFacet != null)
            {
                var ranges = new Dictionary<string, List<string>>();
                // Each distinct facet id becomes at most one dictionary key. The inner loop then
                // collects every range that shares that id.
                foreach (var item in rangeFacet.Select(q => q.FacetID).Distinct())
                {
                    // Looks up the display name in Filters by id. This throws if Filters is null,
                    // and gives null when no filter has that id.
                    var facetName = this.Filters.Where(q => q.Id.Equals(item)).Select(q => q.FacetName).FirstOrDefault();

                    List<string> listRange = new List<string>();

                    foreach (var u in rangeFacet.Where(q => q.FacetID.Equals(item)))
                    {
                        // Both bounds are URL-encoded and joined with a hyphen. For example, a
                        // start of 10 and an end of 50 give "10-50". A bound that itself holds a
                        // hyphen stays unencoded and makes the split ambiguous.
                        listRange.Add(string.Format("{0}-{1}", System.Net.WebUtility.UrlEncode(u.StartRange), System.Net.WebUtility.UrlEncode(u.EndRange)));
                    }
                    // Range groups whose id matches no filter are dropped, so they never reach the
                    // search.
                    if (facetName != null)
                    {
                        // Add throws on a duplicate key. Two filter ids that share one FacetName
                        // would fail here.
                        ranges.Add(facetName, listRange);
                    }
                }

                return ranges;
            }

            return null;
        }

        public List<string> GetFacets()
        {
            // Returns the names of non-range filters ordered by SortOrder. IsRange.Value throws
            // when any filter has a null IsRange, and Filters must not be null.
            return this.Filters.Where(q => !q.IsRange.Value).OrderBy(q => q.SortOrder).Select(q => q.FacetName).ToList();
        }
    }
}
