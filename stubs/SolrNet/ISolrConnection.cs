// Stand-in for SolrNet (not served here): the connection to a Solr core over HTTP.
using System.Collections.Generic;
using System.IO;

namespace SolrNet
{
    /// <summary>Sends requests to one Solr core; relative URLs such as "/select" and "/update" are joined to its address.</summary>
    public interface ISolrConnection
    {
        /// <summary>Sends a GET with the given query parameters and returns the response body.</summary>
        string Get(string relativeUrl, IEnumerable<KeyValuePair<string, string>> parameters);

        /// <summary>Posts the given body and returns the response body.</summary>
        string Post(string relativeUrl, string s);

        /// <summary>Posts a stream of the given content type, with parameters in the query string.</summary>
        string PostStream(string relativeUrl, string contentType, Stream content, IEnumerable<KeyValuePair<string, string>> getParameters);
    }
}
