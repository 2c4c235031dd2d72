/*
 * Shopping cart record on BaseEntity that mixes cart-wide state (rules, coupons, shipping, tax,
 * totals, zip, payment and shipping choices) with the fields of one item (product id, item number,
 * price, quantity, stock). Every member is a plain auto-property, so no total, discount or tax is
 * computed here. It references System.Web.Mvc for its SelectListItem lists.
 */
using DealerPortal.Model.Contracts.ShoppingCart;
using DealerPortal.Model.DataStructure;
using DealerPortal.Model.Datastructure.CheckOut;
using DealerPortal.Model.Datastructure.Product;
using System.Collections.Generic;
using System.Web.Mvc;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class ShoppingCart : BaseEntity, IShoppingCart
    {
        public decimal OriginalPrice { get; set; }
        public decimal WholeCartDiscout { get; set; }
        public bool IsBundledDiscount { get; set; }
        public string SalesRuleIds { get; set; }
        public bool IsSalesRuleApplied { get; set; }
        /// <summary>
        /// IsFreeShipping, IsFreeShip, FreeShiping and FreeShip are four separate properties.
        /// Setting one leaves the others unchanged.
        /// </summary>
        public bool IsFreeShipping { get; set; }
        public bool IsFreeShip { get; set; }
        public bool IsStopRuleProcessing { get; set; }
        public bool IsStopCatalogRuleProcessing { get; set; }
        public bool IsAllowShipForZip { get; set; }
        public bool IsAllowShipMyInventory { get; set; }
        public string OutOfStockMessage { get; set; }
        public bool InStorePickup { get; set; }
        public bool IspickUp { get; set; }
        public bool IsPuOnly {get; set;}
        public int CustomerGroupId { get; set; }
        public int ProductId { get; set; }
        public string CatalogItemNo { get; set; }
        public decimal Price { get; set; }
        public int Quantity { get; set; }
        public string Image { get; set; }
        public string ProductTitle { get; set; }
        public int StockQuantity { get; set; }
        public int NewQuantity { get; set; }
        public decimal ItemDiscount { get; set; }

        public decimal BundleDiscount { get; set; }
        public bool FreeShiping { get; set; }
        public bool FreeShip { get; set; }

        /// <summary>
        /// Separate from IsBundledDiscount above. The two are not linked.
        /// </summary>
        public bool IsBuldlediscount { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal TaxPercent { get; set; }

        public int ProductTaxClassId { get; set; }

        public string Description { get; set; }

        public decimal SubTotal { get; set; }

        public int StockId { get; set; }

        public bool IsStopRuleCoupon { get; set; }
        /// <summary>
        /// CouponCodes and SalesRuleIds are single strings, while AppliedCoupons holds SalesRules
        /// objects. Nothing keeps them in step.
        /// </summary>
        public string CouponCodes { get; set; }

        public bool IsFreeShipCoupon { get; set; }

        public string Coupcode { get; set; }

        public decimal ShipAmount { get; set; }
        public decimal HandlingAmount { get; set; }
        public decimal Weight { get; set; }


        public decimal CartDiscountAmount { get; set; }
        public decimal DeleteCartDiscountAmount { get; set; }

        

        public bool ChangeStockAfterOrder { get; set; }

        public string UnitOfMeasure { get; set; }

        public int ProductTypeId { get; set; }

        public string Zip { get; set; }

        /// <summary>
        /// SelectListItem comes from ASP.NET MVC, so these lists tie the model to that framework.
        /// </summary>
        public List<SelectListItem> GetPaymentType { get; set; }

        public List<SelectListItem> GetShippingType { get; set; }

        public List<SalesRules> AppliedCoupons { get; set; }
        public string Guid { get; set; }

        public string ShipType { get; set; }
        public decimal NetWeight { get; set; }
        /// <summary>
        /// Inventory has its own MaximumQuantity and MinimumQuantity. Nothing here syncs them with
        /// MaxQuantity and MinQuantity below.
        /// </summary>
        public ProductPriceInventory Inventory { get; set; }

        public int MaxQuantity { get; set; }
        public int MinQuantity { get; set; }
    }
}
