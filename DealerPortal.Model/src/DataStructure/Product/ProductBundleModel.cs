/*
 * Flat bundle row for a product, with bundle id, name, rate, percentage flag and active flag.
 * CatalogItemNos keeps the item numbers in one string.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductBundleModel : IProductBundleModel
    {
        public int BundleId { get; set; }
        public string BundleName { get; set; }
        public bool IsPercentage { get; set; }
        public decimal RateValue { get; set; }
        public string Description { get; set; }
        public int ProductID { get; set; }
        public bool IsActive { get; set; }

        public string CatalogItemNos { get; set; }
    }
}
