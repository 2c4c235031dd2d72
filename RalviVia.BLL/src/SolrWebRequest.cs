/*
 * Sends an HTTP request to a path under the "solrUrl" app setting and returns the response body as
 * a string. The constructors chain, so the method is checked before any body is written. The body
 * is written during construction, so GetResponse is called afterwards and records the status
 * description in Status.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Configuration;

namespace RalviVia.BLL
{
    public class SolrWebRequest : IDisposable
    {
        private WebRequest request;
        private Stream dataStream;
        private string status;

        public String Status
        {
            set { status = value; }
            get { return status; }
        }
        public SolrWebRequest(String url)
        {
            String strNodes = "";
            strNodes = ConfigurationManager.AppSettings["solrUrl"];
            string fullUrl = strNodes + url;
            request = WebRequest.Create(fullUrl);
        }
        public SolrWebRequest(String url, String method)
            : this(url)
        {
            // The comparison is case-sensitive, so "get" is logged and throws.
            if (method.Equals("GET") || method.Equals("POST"))
            {
                request.Method = method;
            }
            else
            {
                RenreBex.Common.Log.Instance.Write("Invalid Method Type");

                throw new Exception("Invalid Method Type");
            }
        }
        public SolrWebRequest(String url, String method, String data)
            : this(url, method)
        {

            string postData = data;
            byte[] byteArray = Encoding.UTF8.GetBytes(postData);

            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the UTF-8 byte count, not the character count, and must be set
            // before the request stream is opened.
            request.ContentLength = byteArray.Length;
            dataStream = request.GetRequestStream();
            dataStream.Write(byteArray, 0, byteArray.Length);
            dataStream.Close();
        }
        public String GetResponse()
        {
            WebResponse response = request.GetResponse();
            Status = ((HttpWebResponse)response).StatusDescription;
            dataStream = response.GetResponseStream();
            StreamReader reader = new StreamReader(dataStream);
            string responseFromServer = reader.ReadToEnd();
            reader.Close();
            dataStream.Close();
            response.Close();
            return responseFromServer;
        }
        public void Dispose()
        {
            // Nothing is released here, because the constructor and GetResponse close their own
            // streams.
            GC.SuppressFinalize(this);
        }

    }
}
