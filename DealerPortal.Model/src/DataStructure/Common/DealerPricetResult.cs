/*
 * Holds one product's price and stock result, keyed by ID and ProductTypeId.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{
    public class DealerPricetResult : IDealerPricetResult
    {    
        public int ID { get; set; }
        public int ProductTypeId { get; set; }
        public decimal OriginalPrice { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// InStorePickup and IsOutOfStock are nullable, so a missing value stays null rather than
        /// false.
        /// </summary>
        public bool? InStorePickup { get; set; }
        /// <summary>
        /// A string, not a bool, so callers compare text.
        /// </summary>
        public string IsHazMatProduct { get; set; }
        public string ProductDisplayRule { get; set; }
        public bool? IsOutOfStock { get; set; }
        public int StockID { get; set; }
        public int MinQuantity { get; set; }        
    }
}
