/*
 * Contract pairing a websiteId with an email string, both lower-camel-cased.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface IEmail
    {
        int websiteId { get; set; }
        string email { get; set; }
    }
}
