// Stand-in for SolrNet (not served here): paging, sorting and filters of a query.
using System.Collections.Generic;

namespace SolrNet.Commands.Parameters
{
    /// <summary>Sent as start, rows, sort and fq. Without Rows every match is returned.</summary>
    public class QueryOptions
    {
        public QueryOptions()
        {
            OrderBy = new List<SortOrder>();
            FilterQueries = new List<ISolrQuery>();
        }

        public int? Start { get; set; }

        public int? Rows { get; set; }

        public ICollection<SortOrder> OrderBy { get; set; }

        public ICollection<ISolrQuery> FilterQueries { get; set; }
    }
}

namespace SolrNet.Commands.Parameters.Facets
{
    /// <summary>SolrNet's facet query by field; imported by the program, never built.</summary>
    public class SolrFacetFieldQuery
    {
    }
}

namespace SolrNet.DSL
{
    /// <summary>SolrNet's query DSL entry point; imported by the program, none of its members is called.</summary>
    public static class Solr
    {
    }
}
