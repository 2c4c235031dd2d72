/*
 * Declares the inputs for a category filter query: site, store and catalog ids, a hierarchy
 * string, price attribute, level, and lists of field and range facets.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Category
{
    public interface ICategoryFilter
    {
        int webSiteID { get; set; }
        int storeID { get; set; }
        int catalogID { get; set; }
        string hierarchyID { get; set; }
        int priceAttribute { get; set; }
        int categoryLevel { get; set; }
        List<Datastructure.Category.Filter> facetField { get; set; }
        List<Datastructure.Category.FilterRange> facetRange { get; set; }

    }
}
