/*
 * Price and stock outcome for a product: the price, whether to show it, whether add to cart and
 * in-store pickup are allowed, a message, the stock quantity and the quantity limits.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductPriceInventory : IProductPriceInventory
    {
        public decimal Price { get; set; }
        public bool IsShowPrice { get; set; }
        public bool IsAllowAddToCart { get; set; }
        public string Message { get; set; }
        public int StockQuantity { get; set; }
        public int MaximumQuantity { get; set; }
        public int MinimumQuantity { get; set; }
        public bool IsAllowInstorePickUp { get; set; }

    }
}
