using System.Collections.Generic;

namespace DealerPortal.Model.Contracts
{
    /// <summary>
    /// Paging and facet inputs for a Solr search. FirstItemIndex and LastItemIndex are read-only
    /// and depend on the page index and page size.
    /// </summary>
    public interface ISearchParameters
    {
        SolrNet.ISolrQuery SearchQuery { get; set; }

        /// <summary>
        /// Gets or sets the free search which will be used for full-text search
        /// </summary>
        string FreeSearch { get; set; }

        /// <summary>
        /// Gets or sets the free search which will be used for full-text search
        /// </summary>
        string FreeSearchTwo { get; set; }
        /// <summary>
        /// Gets or sets the page index
        /// </summary>
        int PageIndex { get; set; }

        /// <summary>
        /// Gets or sets the number of items in a page to be displayed
        /// </summary>
        int PageSize { get; set; }

        /// <summary>
        /// Gets or sets the facets
        /// </summary>
        IDictionary<string, string> Facets { get; set; }

        /// <summary>
        /// Gets the data which would be used for sorting
        /// </summary>
        string Sort { get; set; }

        /// <summary>
        /// Gets the data which would be used for FacetsKey
        /// </summary>
        List<SearchFacetsKey> SearchFacetsKey { get; set; }

        /// <summary>
        /// Gets the first item's index
        /// </summary>
        int FirstItemIndex { get; }

        /// <summary>
        /// Gets the last item's index
        /// </summary>
        int LastItemIndex { get; }
    }
}
