/*
 * Contract for a bundle as tied to one product: id, name, rate settings, description and active
 * flag.
 */
namespace DealerPortal.Model.Contracts.Product
{
    public interface IProductBundleModel
    {

        int BundleId { get; set; }

        string BundleName { get; set; }

        bool IsPercentage { get; set; }

        decimal RateValue { get; set; }

        string Description { get; set; }

        int ProductID { get; set; }

        bool IsActive { get; set; }

        /// <summary>
        /// CatalogItemNos is one string, not a collection.
        /// </summary>
        string CatalogItemNos { get; set; }
    }
}
