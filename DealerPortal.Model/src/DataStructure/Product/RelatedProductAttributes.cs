/*
 * Carries a related product's display, stock, rule and price values as plain properties.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class RelatedProductAttributes : IRelatedProductAttributes
    {
        public int ProductId { get; set; }
        public int Quantity { get; set; }
        public string Description { get; set; }
        public string LongDescription { get; set; }
        public string item_ID { get; set; }
        public bool InStorePickup { get; set; }
        /// <summary>
        /// The flag and rule booleans default to false when unset, while the NPtext and CPtext
        /// strings stay null.
        /// </summary>
        public bool Haz_Mat_Flag { get; set; }
        public bool Product_rule { get; set; }
        public bool Product_ruleSP { get; set; }
        public bool Product_ruleNP { get; set; }
        public bool Product_ruleCP { get; set; }
        public string OutofStockMessage { get; set; }
        public bool BackOrders { get; set; }
        public string Product_ruleNPtext { get; set; }
        public string Product_ruleCPtext { get; set; }
        public int Unit { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// A string, unlike the decimal prices elsewhere, so it must be parsed before any
        /// arithmetic.
        /// </summary>
        public string Price { get; set; }
        public int PackageQuantity { get; set; }
        /// <summary>
        /// Kept apart from ProductId. No link between the two is enforced.
        /// </summary>
        public int ReferenceProductID { get; set; }
        public int PTypeID { get; set; }
    }
}
