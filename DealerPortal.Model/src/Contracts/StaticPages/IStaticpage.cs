/*
 * Contract for a static page: title, content, URL and an integer website id.
 */
namespace DealerPortal.Model.Contracts.StaticPages
{
    public interface IStaticpage
    {
        string Title { get; set; }

        string Content { get; set; }

        string Url { get; set; }

        int WebsiteId { get; set; }
    }
}
