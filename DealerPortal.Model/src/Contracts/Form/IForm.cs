/*
 * Contract for a CMS form on a website: its name, URL, title, value, success message and
 * TemplateId.
 */
namespace DealerPortal.Model.Contracts.Form
{
    public interface IForm
    {
        int CmsId { get; set; }

        int WebsiteId { get; set; }

        string Name { get; set; }

        string Url { get; set; }

        string Title { get; set; }

        string Value { get; set; }

        string SuccessMessage { get; set; }

        int TemplateId { get; set; }
    }
}
