/*
 * Contract for a price and inventory result: price, display and cart flags, a message and quantity
 * bounds.
 */
namespace DealerPortal.Model.Contracts.Product
{
    public interface IProductPriceInventory
    {
        decimal Price { get; set; }

        bool IsShowPrice { get; set; }

        bool IsAllowAddToCart { get; set; }

        bool IsAllowInstorePickUp { get; set; }

        string Message { get; set; }

        /// <summary>
        /// MaximumQuantity and MinimumQuantity are separate ints, and no ordering is enforced.
        /// </summary>
        int MaximumQuantity { get; set; }

        int MinimumQuantity { get; set; }
    }
}
