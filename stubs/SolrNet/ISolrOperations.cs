// Stand-in for SolrNet (not served here): the document operations on one core.
using System.Collections.Generic;
using SolrNet.Commands.Parameters;

namespace SolrNet
{
    /// <summary>Adds, deletes and finds documents of type T, mapped by their SolrField and SolrUniqueKey attributes.</summary>
    public interface ISolrOperations<T>
    {
        void AddRange(IEnumerable<T> docs);

        void AtomicUpdate(string uniqueKey, IEnumerable<AtomicUpdateSpec> updateSpecs);

        void Commit();

        void Optimize();

        void Rollback();

        void BuildSpellCheckDictionary();

        void Delete(IEnumerable<string> ids);

        void Delete(ISolrQuery q);

        SolrQueryResults<T> Query(string q);

        SolrQueryResults<T> Query(string q, QueryOptions options);

        SolrQueryResults<T> Query(string q, ICollection<SortOrder> orders);

        SolrQueryResults<T> Query(ISolrQuery q);

        SolrQueryResults<T> Query(ISolrQuery q, QueryOptions options);

        SolrQueryResults<T> Query(ISolrQuery q, ICollection<SortOrder> orders);
    }
}
