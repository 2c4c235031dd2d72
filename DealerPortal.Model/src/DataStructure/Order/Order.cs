/*
 * Carries one order as settable properties on top of the inherited Address members: customer and
 * shipping details, payment and method ids, money totals, status, and its OrderProduct lines in
 * Items. No member derives or checks any value, so related fields never update each other.
 */
using System;
using System.Collections.Generic;
using DealerPortal.Model.Contracts.Order;
using DealerPortal.Model.Datastructure.Account;

namespace DealerPortal.Model.Datastructure.Order
{
    public class Order : Address, IOrder
    {                
        public string BillToName { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// DateTime is not nullable, so an unset CreatedOn, CreatedTime or PurchasedOn reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Discount, HandlingCharge, ShippingCharge, Tax and Total are separate from
        /// DiscountAmount, HandlingAmount, ShippingAmount, TaxAmount and GrandTotal below. None is
        /// computed from another.
        /// </summary>
        public decimal Discount { get; set; }
        public decimal HandlingCharge { get; set; }
        public bool IsGuest { get; set; }
        public string ItemNo { get; set; }
        public int ModifiedBy { get; set; }
        public int ProductId { get; set; }
        public string ShippingAddress { get; set; }
        public decimal ShippingCharge { get; set; }
        public string ShipToName { get; set; }
        /// <summary>
        /// The Status text and StatusID are held apart. Changing one leaves the other as it was.
        /// </summary>
        public string Status { get; set; }
        public decimal SubTotal { get; set; }
        public decimal Tax { get; set; }
        public decimal Total { get; set; }
        public int PaymentTypeID { get; set; }
        public string CouponCodes { get; set; }
        public string ReferenceNo { get; set; }
        public string PoNumber { get; set; }
        public int PaymentId { get; set; }
        /// <summary>
        /// ShipMethodId and ShippingMethodId are distinct integers. Setting one does not set the
        /// other.
        /// </summary>
        public int ShipMethodId { get; set; }
        public string ShipType { get; set; }
        public bool IsActive { get; set; }
        public bool FreeShip { get; set; }
        public decimal TaxAmount { get; set; }
        public decimal ShipTaxAmount { get; set; }
        public decimal HandlingTaxAmount { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal GrandTotal { get; set; }
        public decimal ShippingAmount { get; set; }
        public decimal HandlingAmount { get; set; }
        public bool IsCancelled { get; set; }
        public DateTime CreatedTime { get; set; }
        public int CreatedBy { get; set; }
        public bool CreatedByClient { get; set; }
        public int StatusID { get; set; }
        /// <summary>
        /// These differ from CreatedTime and CreatedBy only in case. C# treats them as separate
        /// properties, each with its own value.
        /// </summary>
        public DateTime createdTime { get; set; }
        public int createdBy { get; set; }
        public int PickUpLocID { get; set; }
        public int ShippingMethodId { get; set; }
        public string ShippingMethodname { get; set; }
        public int ShippingAddressId { get; set; }
        public string Name { get; set; }
        public string PurchasedFrom { get; set; }
        public DateTime PurchasedOn { get; set; }
        public string GroupName { get; set; }
        public string Email { get; set; }
        public string PaymentMethod { get; set; }
        /// <summary>
        /// The order's line items, null until assigned.
        /// </summary>
        public List<OrderProduct> Items { get; set; }
        public int GroupId { get; set; }
        public string ClassDiv { get; set; }
        /// <summary>
        /// A string property, separate from the members inherited from the Address base class.
        /// </summary>
        public string Address { get; set; }
        public string TrackingId { get; set; }
        /// <summary>
        /// Nullable, so an order without this id keeps null rather than 0.
        /// </summary>
        public int? CustomerOrderId { get; set; }
    }
}
