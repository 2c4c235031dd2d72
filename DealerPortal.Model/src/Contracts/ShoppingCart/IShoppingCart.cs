/*
 * Contract for a shopping cart entry that mixes per-item data (product, price, quantities,
 * discounts, tax, weight, stock) with cart-wide rule, coupon, shipping and pickup flags. It
 * depends on System.Web.Mvc for SelectListItem lists of payment and shipping types, and on
 * SalesRules and ProductPriceInventory from the model. Every member is a plain settable property,
 * so any totals or flags must be filled in by the code that uses it.
 */
using DealerPortal.Model.Datastructure.CheckOut;
using DealerPortal.Model.Datastructure.Product;
using DealerPortal.Model.Datastructure.ShoppingCart;
using System.Collections.Generic;
using System.Web.Mvc;

namespace DealerPortal.Model.Contracts.ShoppingCart
{
    public interface IShoppingCart
    {
        decimal WholeCartDiscout { get; set; }

        bool IsBundledDiscount { get; set; }

        string SalesRuleIds { get; set; }

        bool IsSalesRuleApplied { get; set; }

        bool IsFreeShipping { get; set; }

        bool IsFreeShip { get; set; }

        /// <summary>
        /// Separate stop flags, one for rule processing and one for catalog rule processing.
        /// </summary>
        bool IsStopRuleProcessing { get; set; }

        bool IsStopCatalogRuleProcessing { get; set; }

        bool IsAllowShipForZip { get; set; }

        bool IsAllowShipMyInventory { get; set; }

        string OutOfStockMessage { get; set; }

        bool InStorePickup { get; set; }

        bool IspickUp { get; set; }

        bool IsPuOnly { get; set; }

        int CustomerGroupId { get; set; }

        int ProductId { get; set; }

        string CatalogItemNo { get; set; }

        decimal Price { get; set; }

        int Quantity { get; set; }

        string Image { get; set; }

        string ProductTitle { get; set; }

        int StockQuantity { get; set; }

        int NewQuantity { get; set; }

        decimal ItemDiscount { get; set; }

        decimal BundleDiscount { get; set; }

        bool FreeShiping { get; set; }

        bool FreeShip { get; set; }

        bool IsBuldlediscount { get; set; }

        decimal TaxAmount { get; set; }

        decimal TaxPercent { get; set; }

        int ProductTaxClassId { get; set; }

        string Description { get; set; }

        decimal SubTotal { get; set; }

        int StockId { get; set; }

        bool IsStopRuleCoupon { get; set; }

        string CouponCodes { get; set; }

        bool IsFreeShipCoupon { get; set; }

        string Coupcode { get; set; }

        decimal ShipAmount { get; set; }

        decimal HandlingAmount { get; set; }

        decimal Weight { get; set; }

        decimal CartDiscountAmount { get; set; }

        decimal DeleteCartDiscountAmount { get; set; }

        bool ChangeStockAfterOrder { get; set; }

        string UnitOfMeasure { get; set; }

        int ProductTypeId { get; set; }

        decimal OriginalPrice { get; set; }

        string Zip { get; set; }

        /// <summary>
        /// Drop-down items for payment and shipping choices; SelectListItem ties this model to
        /// ASP.NET MVC.
        /// </summary>
        List<SelectListItem> GetPaymentType { get; set; }

        List<SelectListItem> GetShippingType { get; set; }

        /// <summary>
        /// SalesRules objects kept as a list, alongside the string members CouponCodes and
        /// Coupcode.
        /// </summary>
        List<SalesRules> AppliedCoupons { get; set; }

        ProductPriceInventory Inventory { get; set; }

        string Guid { get; set; }

        string ShipType { get; set; }

        /// <summary>
        /// Quantity bounds as integers; nothing here checks Quantity against them.
        /// </summary>
        int MaxQuantity { get; set; }

        int MinQuantity { get; set; }
    }
}
