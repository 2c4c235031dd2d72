// Stand-in for SolrNet (not served here): SolrNet's copy of the web encoders.
namespace SolrNet.Utils
{
    /// <summary>URL and HTML encoding, as System.Web does it.</summary>
    public static class HttpUtility
    {
        public static string UrlEncode(string s)
        {
            return System.Web.HttpUtility.UrlEncode(s);
        }

        public static string HtmlEncode(string s)
        {
            return System.Web.HttpUtility.HtmlEncode(s);
        }
    }
}
