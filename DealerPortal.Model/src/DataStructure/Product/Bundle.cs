/*
 * Describes a product bundle: its rate, percentage flag, active and negative flags, the bundled
 * products as IProduct references, and image, URL and title strings.
 */
using DealerPortal.Model.Contracts;
using DealerPortal.Model.Contracts.Product;
using System.Collections.Generic;

namespace DealerPortal.Model.DataStructure.Product
{
    public class Bundle: IBundle
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsPercentage { get; set; }
        public decimal RateValue { get; set; }
        public string Description { get; set; }
        public int ProductId { get; set; }
        public bool IsActive { get; set; }
        public List<IProduct> Products { get; set; }
        public bool IsNegativeBundle { get; set; }
        /// <summary>
        /// Despite its name this is a settable value, not a computation. Nothing here derives it or
        /// BundleDiscountPrice from RateValue.
        /// </summary>
        public decimal GetDiscountPrice { get; set; }
        public string Image { get; set; }
        public decimal BundleDiscountPrice { get; set; }
        public string BundleImage { get; set; }

        public string BundleImageUrl { get; set; }

        public string BundleproductUrl { get; set; }

        public string BundleTitle { get; set; }
    }
}
