namespace DealerPortal.Model.Datastructure
{
    using DealerPortal.Model.Contracts;
    using System.Collections.Generic;

    /// <summary>
    /// Paging and facet inputs for a Solr search.
    /// </summary>
    public class SearchParameters : ISearchParameters
    {
        public SolrNet.ISolrQuery SearchQuery { get; set; }

        public string FreeSearch { get; set; }

        public string FreeSearchTwo { get; set; }

        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public IDictionary<string, string> Facets { get; set; }

        public string Sort { get; set; }

        public List<SearchFacetsKey> SearchFacetsKey { get; set; }

        /// <summary>
        /// Gets the first item's index (zero-based) of the page PageIndex (one-based).
        /// </summary>
        public int FirstItemIndex
        {
            get { return (PageIndex - 1) * PageSize; }
        }

        /// <summary>
        /// Gets the index just past the last item of the page.
        /// </summary>
        public int LastItemIndex
        {
            get { return FirstItemIndex + PageSize; }
        }
    }
}
