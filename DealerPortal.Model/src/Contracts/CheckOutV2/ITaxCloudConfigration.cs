/*
 * Declares tax service settings: an api login id and key, one further setting, and the ShoppingTic
 * and HandlingTic codes.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ITaxCloudConfigration
    {
        string TaxCloudUSPS { get; set; }

        string TaxCloudApiLoginId { get; set; }

        string TaxCloudApiKey { get; set; }

        string ShoppingTic { get; set; }

        string HandlingTic { get; set; }
    }
}
