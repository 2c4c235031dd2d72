/*
 * Carries one CMS content entry as settable properties. Display text and link fields sit beside
 * product, price, stock and rating fields, plus a nested ProductPriceInventory object. No member
 * computes or checks anything, so every value is exactly what the building code set.
 */
using DealerPortal.Model.Category.CMS;
using DealerPortal.Model.Datastructure.Product;

namespace DealerPortal.Model.Datastructure.CMS
{    
    public class Content : IContent
    {        
        public int Id { get; set; }
        /// <summary>
        /// Kept apart from Id. An unset value reads as 0, not null.
        /// </summary>
        public int CmsId { get; set; }
        public int SortOrder { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Value { get; set; } 
        public string Url { get; set; }
        public int ProductId { get; set; }
        public int CategoryId { get; set; }
        public bool HazMatFlag { get; set; }
        public bool ProductRule { get; set; }
        public bool ProductRuleSP { get; set; }
        public bool ProductRuleNP { get; set; }
        public bool ProductRuleCP { get; set; }
        public string ProductRuleNPtext { get; set; }
        public string ProductRuleCPtext { get; set; }
        public bool IsCatalogPriceRuleApplicable { get; set; }
        public bool InStorePickup { get; set; }
        /// <summary>
        /// Price and DiscountPrice are independent decimals, and nothing here relates them. A
        /// DiscountPrice of 0 cannot be told apart from one that was never set.
        /// </summary>
        public decimal Price { get; set; }
        public decimal DiscountPrice { get; set; }
        /// <summary>
        /// A single string, not a list, despite the plural name.
        /// </summary>
        public string Images { get; set; }        
        public string ItemNo { get; set; }
        public int ProductTypeId { get; set; }
        public int Quantity { get; set; }
        public string outofStockMessage { get; set; }
        public bool backOrders { get; set; }
        public int maxQty { get; set; }
        public int minQty { get; set; }
        public int stockId { get; set; }
        public bool showOutofStock { get; set; }
        public decimal starValue { get; set; }
        public decimal starCount { get; set; }
        public int sliderId { get; set; }
        /// <summary>
        /// A reference type with no initializer, so it is null until assigned.
        /// </summary>
        public ProductPriceInventory ProductPriceInventory { get; set; }
        /// <summary>
        /// Nullable, so null, true and false are three distinct states.
        /// </summary>
        public bool? IsHtml { get; set; }
    }
}
