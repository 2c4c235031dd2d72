/*
 * A static content page: title, body content, URL and the website it belongs to.
 */
using DealerPortal.Model.Contracts.StaticPages;

namespace DealerPortal.Model.Datastructure.Staticpage
{
    public class Staticpage :IStaticpage
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string Url { get; set; }
        public int WebsiteId { get; set; }
    }
}
