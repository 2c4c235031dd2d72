// Stand-in for SolrNet (not served here): the error a failed Solr request raises.
using System;

namespace SolrNet.Exceptions
{
    /// <summary>A request to Solr failed; the message holds Solr's answer when there was one.</summary>
    public class SolrConnectionException : Exception
    {
        public SolrConnectionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
