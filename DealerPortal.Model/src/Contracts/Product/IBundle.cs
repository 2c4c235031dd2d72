/*
 * Contract for a product bundle. It holds its rate settings, owning ProductId, member products and
 * several display strings for image, URL and title.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Product
{
    public interface IBundle
    {
        int Id { get; set; }

        string Name { get; set; }

        /// <summary>
        /// IsPercentage and RateValue are stored side by side, and nothing here computes a price
        /// from them.
        /// </summary>
        bool IsPercentage { get; set; }

        decimal RateValue { get; set; }

        string Description { get; set; }

        int ProductId { get; set; }

        bool IsActive { get; set; }

        /// <summary>
        /// Members are typed as IProduct, so any product contract implementation can be listed.
        /// </summary>
        List<IProduct> Products { get; set; }

        bool IsNegativeBundle { get; set; }

        /// <summary>
        /// GetDiscountPrice is a settable property despite its verb-style name.
        /// </summary>
        decimal GetDiscountPrice { get; set; }

        string Image { get; set; }

        decimal BundleDiscountPrice { get; set; }

        string BundleImage { get; set; }

        string BundleImageUrl { get; set; }

        string BundleproductUrl { get; set; }

        string BundleTitle { get; set; }
    }
}
