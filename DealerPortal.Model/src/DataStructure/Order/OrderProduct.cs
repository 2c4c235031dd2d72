/*
 * Describes one order line as settable properties: catalog identifiers, category, options,
 * coupons, original and final price, discount, tax, shipping and tracking. Nothing computes
 * Subtotal, Total, TaxAmount or any discount from the other fields. Whoever builds the line must
 * fill them so they agree.
 */
using DealerPortal.Model.Contracts.Order;

namespace DealerPortal.Model.Datastructure.Order
{    
    public class OrderProduct : IOrderProduct
    {        
        public string AdditionalData { get; set; }
        public string Carrier { get; set; }
        public string CatalogItemNo { get; set; }
        public decimal CatalogPriceRuleDiscount { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CouponCodes { get; set; }
        /// <summary>
        /// CouponDiscount and CouponDiscountPercent are stored side by side, as are Discount and
        /// DiscountPercent. Neither is derived from the other.
        /// </summary>
        public decimal CouponDiscount { get; set; }
        public decimal CouponDiscountPercent { get; set; }
        /// <summary>
        /// Rule ids are single strings, not lists, here and in SalesRuleIds and TaxRuleIds.
        /// </summary>
        public string CouponSalesRuleIds { get; set; }
        public string CustomeOption { get; set; }
        public string Description { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountPercent { get; set; }
        /// <summary>
        /// FreeShip and FreeShiping are two independent flags.
        /// </summary>
        public bool FreeShip { get; set; }
        public bool FreeShiping { get; set; }
        public string GetParantCatagoryName { get; set; }
        public string Image { get; set; }
        public bool IsCatalogPriceRuleApplicable { get; set; }
        public bool IsCustomeOption { get; set; }
        public bool IsCustomePrice { get; set; }
        public bool IsDiscount { get; set; }
        public bool IsSalesRuleApplied { get; set; }
        public bool IsSelected { get; set; }
        public bool IsTaxRuleApplied { get; set; }
        /// <summary>
        /// OriginalPrice and Price are both stored, and nothing here keeps them in step.
        /// </summary>
        public decimal OriginalPrice { get; set; }
        public int ParentProductID { get; set; }
        public string PreferedWeekOne { get; set; }
        public string PreferedWeekTwo { get; set; }
        public decimal Price { get; set; }
        public int ProductId { get; set; }
        public int ProductTaxClassId { get; set; }
        public int ProductTypeId { get; set; }
        /// <summary>
        /// A plain int with no range check, so a zero or negative count is not rejected here.
        /// </summary>
        public int Qty { get; set; }
        public string SalesRuleIds { get; set; }
        public decimal ShipAmount { get; set; }
        public bool Shipped { get; set; }
        public int StockId { get; set; }
        public decimal Subtotal { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal TaxPercent { get; set; }
        public string TaxRuleIds { get; set; }
        public string Title { get; set; }
        public decimal Total { get; set; }
        public string TrackingNo { get; set; }
    }
}
