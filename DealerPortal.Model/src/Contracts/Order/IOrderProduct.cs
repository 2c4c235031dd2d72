/*
 * Contract for one product line in an order. It covers identity and catalog number, price and
 * quantity, sales-rule, tax-rule and coupon results, custom options, shipping and tracking, and
 * display text. The rule results are stored as amounts, percentages and id strings. Nothing here
 * derives one from another.
 */
namespace DealerPortal.Model.Contracts.Order
{
    public interface IOrderProduct
    {
        int ProductId { get; set; }

        int ParentProductID { get; set; }

        int ProductTaxClassId { get; set; }

        string CatalogItemNo { get; set; }

        /// <summary>
        /// OriginalPrice and Price are kept separately, so a line can show its price before and
        /// after any rule.
        /// </summary>
        decimal OriginalPrice { get; set; }

        decimal Price { get; set; }

        int Qty { get; set; }

        /// <summary>
        /// FreeShip and FreeShiping are two distinct bool members.
        /// </summary>
        bool FreeShip { get; set; }

        decimal Subtotal { get; set; }

        bool IsDiscount { get; set; }

        bool FreeShiping { get; set; }

        bool IsSalesRuleApplied { get; set; }

        /// <summary>
        /// Rule ids are held as a single string per rule kind, not as a collection.
        /// </summary>
        string SalesRuleIds { get; set; }

        /// <summary>
        /// Each discount, tax and coupon value comes as both an amount and a percent, and the
        /// contract does not tie the two together.
        /// </summary>
        decimal Discount { get; set; }

        decimal DiscountPercent { get; set; }

        decimal Total { get; set; }

        bool IsTaxRuleApplied { get; set; }

        string TaxRuleIds { get; set; }

        decimal TaxAmount { get; set; }

        decimal TaxPercent { get; set; }

        string CouponSalesRuleIds { get; set; }

        string CouponCodes { get; set; }

        decimal CouponDiscount { get; set; }

        decimal CouponDiscountPercent { get; set; }

        bool IsSelected { get; set; }

        bool IsCustomePrice { get; set; }

        bool IsCustomeOption { get; set; }

        string CustomeOption { get; set; }

        decimal ShipAmount { get; set; }

        int CategoryId { get; set; }

        string CategoryName { get; set; }

        string Title { get; set; }
        string Description { get; set; }
        string Image { get; set; }
        
        string Carrier { get; set; }
        string TrackingNo { get; set; }
        int StockId { get; set; }

        bool Shipped { get; set; }

        string AdditionalData { get; set; }

        int ProductTypeId { get; set; }

        string PreferedWeekOne { get; set; }

        string PreferedWeekTwo { get; set; }

        /// <summary>
        /// Catalog price rule applicability and its discount amount are carried apart from the
        /// sales-rule fields.
        /// </summary>
        bool IsCatalogPriceRuleApplicable { get; set; }

        decimal CatalogPriceRuleDiscount { get; set; }

        string GetParantCatagoryName { get; set; }
    }

}
