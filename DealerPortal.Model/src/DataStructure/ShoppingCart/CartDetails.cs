/*
 * One cart line: product id, catalog item number, URL, image, title, price, quantity, subtotal and
 * price/inventory data.
 */
using DealerPortal.Model.Contracts.ShoppingCart;
using DealerPortal.Model.Datastructure.Product;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class CartDetails: ICartDetails
    {
        public int ProductId { get; set; }
        public string CataLogItemNo { get; set; }
        public string ProductUrl { get; set; }
        public string Image { get; set; }
        public string ProductTitle { get; set; }
        public decimal Price { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Stored, not computed, so changing Quantity leaves SubTotal unchanged.
        /// </summary>
        public decimal SubTotal { get; set; }
        public ProductPriceInventory Inventory { get; set; }
    }
}
