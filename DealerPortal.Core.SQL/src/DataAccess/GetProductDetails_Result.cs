/*
 * Carries a product's prices, quantity, stock id and in-store pickup flag, plus display rule and
 * hazmat fields.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetProductDetails_Result
    {
        public int ID { get; set; }
        public Nullable<int> ProductTypeID { get; set; }
        public Nullable<decimal> OriginalPrice { get; set; }
        public Nullable<decimal> DiscountPrice { get; set; }
        public Nullable<int> Quantity { get; set; }
        public Nullable<int> StockID { get; set; }
        public Nullable<bool> InStorePickup { get; set; }
        /// <summary>
        /// The hazmat and rule fields are strings here, while GetProductRules_Result holds the same
        /// kinds of values as ints.
        /// </summary>
        public string IsHazMatProduct { get; set; }
        public string ProductDisplayRule { get; set; }
        public string Product_ruleSP { get; set; }
        public string Product_ruleNP { get; set; }
        public string Product_ruleCP { get; set; }
    }
}
