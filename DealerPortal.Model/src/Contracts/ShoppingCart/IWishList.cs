/*
 * Contract for a wish-list entry: product identity, price, quantity and display fields, plus the
 * wish list's own name and id, a selection flag and a ProductPriceInventory record.
 */
using DealerPortal.Model.Datastructure.Product;

namespace DealerPortal.Model.Contracts.ShoppingCart
{
    public interface IWishList
    {
        int ProductId { get; set; }

        string CatalogItemNo { get; set; }

        decimal Price { get; set; }

        int Quantity { get; set; }

        string Image { get; set; }

        string UOM { get; set; }

        string ProductTitle { get; set; }

        int StockQuantity { get; set; }

        int NewQuantity { get; set; }

        bool IsSelected { get; set; }

        string WishlistName { get; set; }

        /// <summary>
        /// ProductIds is a single string, separate from the integer ProductId.
        /// </summary>
        string ProductIds { get; set; }

        int WishlistId { get; set; }

        string ProductUrl { get; set; }

        int ProductTypeId { get; set; }

        bool InStorePickup { get; set; }

        int StockId { get; set; }

        ProductPriceInventory ProductPriceInventory { get; set; }
    }
}
