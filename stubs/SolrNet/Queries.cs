// Stand-in for SolrNet (not served here): queries, sort orders and query results.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SolrNet
{
    /// <summary>A query, written in Solr's standard query syntax by Query.</summary>
    public interface ISolrQuery
    {
        string Query { get; }
    }

    /// <summary>A query given as Solr query text, e.g. "ProcessID:abc" or "*:*".</summary>
    public class SolrQuery : ISolrQuery
    {
        public SolrQuery(string query)
        {
            Query = query;
        }

        public string Query { get; private set; }
    }

    /// <summary>Matches documents whose field holds the value; the value's special characters are escaped.</summary>
    public class SolrQueryByField : ISolrQuery
    {
        private static readonly Regex special = new Regex(@"[+\-&|!(){}\[\]^""~*?:\\/]");

        public SolrQueryByField(string fieldName, string fieldValue)
        {
            FieldName = fieldName;
            FieldValue = fieldValue;
        }

        public string FieldName { get; private set; }

        public string FieldValue { get; private set; }

        public string Query
        {
            get
            {
                string value = special.Replace(FieldValue ?? string.Empty, @"\$0");
                return FieldName + ":(" + (value.IndexOf(' ') >= 0 ? "\"" + value + "\"" : value) + ")";
            }
        }
    }

    /// <summary>Sort on one field: "Field asc" or "Field desc".</summary>
    public class SortOrder
    {
        public SortOrder(string fieldName)
            : this(fieldName, false)
        {
        }

        private SortOrder(string fieldName, bool descending)
        {
            FieldName = fieldName;
            Descending = descending;
        }

        public string FieldName { get; private set; }

        public bool Descending { get; private set; }

        /// <summary>Reads "Field", "Field asc" or "Field desc".</summary>
        public static SortOrder Parse(string s)
        {
            string[] parts = s.Trim().Split(' ');
            return new SortOrder(parts[0], parts.Length > 1 && parts[parts.Length - 1].ToLowerInvariant() == "desc");
        }

        public override string ToString()
        {
            return FieldName + (Descending ? " desc" : " asc");
        }
    }

    /// <summary>One page of matching documents; NumFound counts all matches.</summary>
    public class SolrQueryResults<T> : List<T>
    {
        public int NumFound { get; set; }
    }
}
