// Stand-in for SolrNet (not served here): the query type the DealerPortal search parameters hold.
namespace SolrNet
{
    /// <summary>A Solr query.</summary>
    public interface ISolrQuery
    {
    }
}
