/*
 * Contract for a price and stock result for one product row, keyed by ID, with ProductTypeId and
 * StockID alongside the price and quantity. It is declared partial, so further members may be
 * added in other declarations of the same interface in this assembly.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public partial interface IDealerPricetResult
    {
        int ID { get; set; }
        
        int ProductTypeId { get; set; }
        decimal OriginalPrice { get; set; }
        int Quantity { get; set; }
        /// <summary>
        /// Nullable, so it carries three states: true, false, or not set.
        /// </summary>
        bool? InStorePickup { get; set; }
        /// <summary>
        /// Held as a string, unlike the nullable bool flags beside it.
        /// </summary>
        string IsHazMatProduct { get; set; }
        string ProductDisplayRule { get; set; }
        bool? IsOutOfStock { get; set; }
        int StockID { get; set; }
    }
}
