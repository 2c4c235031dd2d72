/*
 * An ISolrConnection that sends Solr reads as POST requests with a form-encoded body, and passes
 * writes to a wrapped connection. Get builds the target from the service URL plus the relative
 * path, encodes the parameters into the body, sends them, and returns the response read as UTF-8
 * text. Post delegates to the wrapped connection, and PostStream is refused.
 */
namespace RenreBex.DL
{
    #region Namespace

    using RenreBex.Common;
    using SolrNet;
    using SolrNet.Exceptions;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;

    #endregion

    public class PostSolrConnection : ISolrConnection
    {
        #region Private variable

        private ISolrConnection conn = null;
        private string serviceUrl = null;

        #endregion

        public PostSolrConnection(ISolrConnection conn, string serviceUrl)
        {
            this.conn = conn;
            this.serviceUrl = serviceUrl;
        }

        public string Get(string relativeUrl, IEnumerable<KeyValuePair<string, string>> parameters)
        {
            UriBuilder builder = new UriBuilder(serviceUrl);
            builder.Path += relativeUrl;
            HttpWebRequest webRequest = WebRequest.Create(builder.Uri) as HttpWebRequest;
            // The enum member's name, "POST", is used as the HTTP method string.
            webRequest.Method = SolrNetVerbs.POST.ToString();
            webRequest.ContentType = "application/x-www-form-urlencoded";

            // Each key and value is URL-encoded before joining as key=value pairs with "&"; an
            // empty parameter list gives an empty body.
            string data = string.Join("&", parameters
                                    .Select(x => string.Format("{0}={1}",
                                    Uri.EscapeDataString(x.Key),
                                    Uri.EscapeDataString(x.Value)))
                                    .ToArray());

            // After EscapeDataString the body is pure ASCII, so its UTF-8 byte count equals its
            // length. The StreamWriter's default UTF-8 encoding writes no byte-order mark, so the
            // bytes sent match ContentLength.
            webRequest.ContentLength = Encoding.UTF8.GetByteCount(data);
            webRequest.ProtocolVersion = HttpVersion.Version11;
            webRequest.KeepAlive = true;

            try
            {
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    // Disposing the writer flushes and closes the request stream, and that has to
                    // happen before GetResponse is called.
                    using (StreamWriter writer = new StreamWriter(requestStream))
                    {
                        writer.Write(data);
                    }
                }
                using (WebResponse webResponse = webRequest.GetResponse())
                {
                    using (Stream s = webResponse.GetResponseStream())
                    {
                        using (StreamReader sr = new StreamReader(s, Encoding.UTF8))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
            catch (SolrConnectionException ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        public string Post(string relativeUrl, string s)
        {
            string response = string.Empty;
            try
            {
                // Writes keep the wrapped connection's behaviour, and its exceptions reach the
                // caller unchanged.
                response = conn.Post(relativeUrl, s);
            }
            catch (Exception)
            {
                throw;
            }
            return response;
        }

        public string PostStream(string relativeUrl, string contentType, Stream content, IEnumerable<KeyValuePair<string, string>> getParameters)
        {
            // Streamed posts are always rejected.
            throw new NotSupportedException();
        }
    }
}
