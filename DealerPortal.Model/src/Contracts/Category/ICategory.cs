/*
 * Declares a category page model that bundles category metadata, search state (search parameters,
 * total count, DidYouMean text, query error flag), product results, facets, filters, filter
 * ranges, subcategories and breadcrumbs, along with two facet methods. Implementers fill the lists
 * and page fields and expose facet names and range buckets built from them.
 */
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Product;
using DealerPortal.Model.Datastructure.Category;
using DealerPortal.Model.Datastructure;

namespace DealerPortal.Model.Contracts.Category
{
    /// <summary>
    /// Has no access modifier, so it is internal and visible only inside this assembly.
    /// </summary>
    interface ICategory
    {
        int Id { get; set; }
        int ParentCategoryId { get; set; }
        int Level { get; set; }
        int SortOrder { get; set; }       
        string Title { get; set; }
        string MetaKeywords { get; set; }
        string Image1 { get; set; }
        string Image2 { get; set; }
        string Name { get; set; }
        /// <summary>
        /// The search parameters that produced this page; TotalCount and the product list are its
        /// results.
        /// </summary>
        SearchParameters Search { get; set; }
        int TotalCount { get; set; }
        string DidYouMean { get; set; }
        bool QueryError { get; set; }
        string RouteUrl { get; set; }
        bool IsAjaxReq { get; set; }
        int StarValue { get; set; }
        int RateCount { get; set; }
        int ProductId { get; set; }
        bool IsParent { get; set; }
        string CategoryImage { get; set; }
        int ViewId { get; set; }
        int ViewTypeId { get; set; }
        int ViewTypeName { get; set; }
        string CiewHtml { get; set; }
        List<SolrProduct> Products { get; set; }
        List<Facet> Facets { get; set; }
        List<SubCategory> SubCategory { get; set; }
        List<CategoryAttributes> Attributes { get; set; }
        List<string> CategorybreadCrumb { get; set; }
        List<Filter> Filters { get; set; }
        List<FilterRange> FilterRange { get; set; }
        string MetaTitle { get; set; }
        string MetaDescription { get; set; }
        string MetaKeyword { get; set; }        
        string EncodedUrl { get; set; }
        List<string> GetFacets();
        /// <summary>
        /// Takes a sequence of range filters and returns a map from a string key to a list of
        /// strings; the implementer decides how the keys and values are formed.
        /// </summary>
        Dictionary<string, List<string>> BuildFacetRange(IEnumerable<FilterRange> rangeFacet);
        List<DealerPortal.Model.Datastructure.Category.Category> SolrSubCategory { get; set; }
        int LayoutType { get; set; }
        /// <summary>
        /// Nullable, so the out-of-stock state can be left unset.
        /// </summary>
        bool? IsOutStock { get; set; }
        string HTML { get; set; }
        string CustomURL { get; set; }
    }
}
