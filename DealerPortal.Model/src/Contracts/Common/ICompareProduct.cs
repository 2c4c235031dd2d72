/*
 * Declares a product as shown for comparison: product and category ids, image path and image list,
 * item and reference numbers, title, brand, price and discount price, url, and flags for showing
 * the price, catalog pricing and IsProduct.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Common
{
    public interface ICompareProduct
    {
        int ProductId { get; set; }
        int CategoryId { get; set; }
        string ImagePath { get; set; }
        string CatalogItemNo { get; set; }
        string Title { get; set; }
        string Brand { get; set; }
        string RefNo { get; set; }
        bool IsProduct { get; set; }
        decimal Price { get; set; }
        string ProductUrl { get; set; }
        bool DisplayPrice { get; set; }
        decimal DiscountPrice { get; set; }
        bool IsCatalogPrice { get; set; }
        IEnumerable<string> Image { get; set; }
    }
}
