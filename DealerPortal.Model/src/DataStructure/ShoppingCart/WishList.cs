/*
 * Wish list record on BaseEntity. It carries one item's product, price, quantity, stock and image
 * fields together with the list name and id and a selection flag.
 */
using DealerPortal.Model.Contracts.ShoppingCart;
using DealerPortal.Model.DataStructure;
using DealerPortal.Model.Datastructure.Product;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class WishList: BaseEntity, IWishList
    {
        public int ProductId { get; set; }
        public string CatalogItemNo { get; set; }
        public decimal Price { get; set; }
        public int Quantity { get; set; }
        public string Image { get; set; }
        public string UOM { get; set; }
        public string ProductTitle { get; set; }
        public int StockQuantity { get; set; }
        public int NewQuantity { get; set; }
        public bool IsSelected { get; set; }
        public string WishlistName { get; set; }

        /// <summary>
        /// Holds several product ids in one string, apart from the single ProductId above.
        /// </summary>
        public string ProductIds { get; set; }
        public int WishlistId { get; set; }

        public string ProductUrl { get; set; }

        public int ProductTypeId { get; set; }

        public bool InStorePickup { get; set; }


        public int StockId { get; set; }

        /// <summary>
        /// A separate price/stock object. Nothing here syncs it with Price or StockQuantity.
        /// </summary>
        public ProductPriceInventory ProductPriceInventory { get; set; }
    }
}
