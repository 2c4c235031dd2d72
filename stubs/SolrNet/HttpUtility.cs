// Stand-in for SolrNet (not served here): SolrNet's copy of the web encoders.
namespace SolrNet.Utils
{
    /// <summary>
    /// URL and HTML encoding, by System.Net.WebUtility: under Mono, System.Web's encoders set up ASP.NET's
    /// configuration system in place of the program's, whose appSettings a test domain then no longer sees.
    /// </summary>
    public static class HttpUtility
    {
        public static string UrlEncode(string s)
        {
            return System.Net.WebUtility.UrlEncode(s);
        }

        public static string HtmlEncode(string s)
        {
            return System.Net.WebUtility.HtmlEncode(s);
        }
    }
}
