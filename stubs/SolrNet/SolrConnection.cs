// Stand-in for SolrNet (not served here): the plain HTTP connection to a Solr core.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using SolrNet.Exceptions;

namespace SolrNet.Impl
{
    /// <summary>
    /// Talks to the Solr core at ServerURL (for example http://127.0.0.1:8983/solr/core). Posts carry
    /// JSON update commands; an HTTP failure surfaces as a SolrConnectionException.
    /// </summary>
    public class SolrConnection : ISolrConnection
    {
        public SolrConnection(string serverURL)
        {
            ServerURL = serverURL;
        }

        /// <summary>Address of the core, without the handler path.</summary>
        public string ServerURL { get; set; }

        public string Get(string relativeUrl, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUrl(relativeUrl, parameters));
            request.Method = "GET";
            return Send(request, null, null);
        }

        public string Post(string relativeUrl, string s)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUrl(relativeUrl, null));
            request.Method = "POST";
            // This stub posts the body as JSON (application/json), unlike SolrNet, whose Post
            // sends XML update messages as text/xml.
            return Send(request, "application/json; charset=utf-8", new MemoryStream(Encoding.UTF8.GetBytes(s ?? string.Empty)));
        }

        public string PostStream(string relativeUrl, string contentType, Stream content, IEnumerable<KeyValuePair<string, string>> getParameters)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BuildUrl(relativeUrl, getParameters));
            request.Method = "POST";
            return Send(request, contentType, content);
        }

        private string BuildUrl(string relativeUrl, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            string url = ServerURL.TrimEnd('/') + "/" + (relativeUrl ?? string.Empty).TrimStart('/');
            if (parameters != null && parameters.Any())
                url += "?" + string.Join("&", parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            return url;
        }

        private static string Send(HttpWebRequest request, string contentType, Stream content)
        {
            try
            {
                if (content != null)
                {
                    request.ContentType = contentType;
                    using (Stream body = request.GetRequestStream())
                        content.CopyTo(body);
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                string message = ex.Message;
                if (ex.Response != null)
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                        message = reader.ReadToEnd();
                throw new SolrConnectionException(message, ex);
            }
        }
    }
}
