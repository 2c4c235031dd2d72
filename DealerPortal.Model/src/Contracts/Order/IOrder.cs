/*
 * Contract for a full order record. It holds the identity and audit fields, monetary amounts,
 * billing and shipping details, status, payment and shipping method references, and grouping
 * fields. Its line items are a list of the concrete OrderProduct type. Being an interface, it
 * holds no logic linking its many overlapping fields.
 */
using System;
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Order;

namespace DealerPortal.Model.Contracts.Order
{
    public interface IOrder
    {
        int Id { get; set; }

        /// <summary>
        /// CreatedOn and CreatedTime are both DateTime properties, and nothing here links them.
        /// </summary>
        DateTime CreatedOn { get; set; }

        int ModifiedBy { get; set; }

        bool IsGuest { get; set; }

        /// <summary>
        /// Discount and Tax sit apart from DiscountAmount, TaxAmount, ShipTaxAmount and
        /// HandlingTaxAmount further down; each is a separate decimal.
        /// </summary>
        decimal Discount { get; set; }

        decimal Tax { get; set; }

        decimal ShippingCharge { get; set; }

        decimal HandlingCharge { get; set; }

        string BillToName { get; set; }

        string ShipToName { get; set; }

        int ProductId { get; set; }

        string ItemNo { get; set; }

        string Comments { get; set; }

        string Address { get; set; }

        string ShippingAddress { get; set; }

        string Status { get; set; }

        /// <summary>
        /// SubTotal, Total and GrandTotal are independent decimals, so any total must be computed
        /// and stored by the implementer.
        /// </summary>
        decimal SubTotal { get; set; }

        decimal Total { get; set; }

        int PaymentTypeID { get; set; }

        string CouponCodes { get; set; }

        string ReferenceNo { get; set; }

        string PoNumber { get; set; }

        int PaymentId { get; set; }

        /// <summary>
        /// ShipMethodId and ShippingMethodId are separate integers; code reading one will not see
        /// values written to the other.
        /// </summary>
        int ShipMethodId { get; set; }

        string ShipType { get; set; }

        bool IsActive { get; set; }

        bool FreeShip { get; set; }

        decimal TaxAmount { get; set; }

        decimal ShipTaxAmount { get; set; }

        decimal HandlingTaxAmount { get; set; }

        decimal DiscountAmount { get; set; }

        decimal GrandTotal { get; set; }

        decimal ShippingAmount { get; set; }

        decimal HandlingAmount { get; set; }

        bool IsCancelled { get; set; }

        DateTime CreatedTime { get; set; }

        int CreatedBy { get; set; }

        bool CreatedByClient { get; set; }

        int StatusID { get; set; }

        int PickUpLocID { get; set; }

        int ShippingMethodId { get; set; }

        string ShippingMethodname { get; set; }

        int ShippingAddressId { get; set; }

        string Name { get; set; }
        string PurchasedFrom { get; set; }
        DateTime PurchasedOn { get; set; }
        string GroupName { get; set; }

        string Email { get; set; }

        string PaymentMethod { get; set; }

        /// <summary>
        /// Items uses the concrete OrderProduct class, not the IOrderProduct contract.
        /// </summary>
        List<DealerPortal.Model.Datastructure.Order.OrderProduct> Items { get; set; }

        int GroupId { get; set; }

        string ClassDiv { get; set; }

        string TrackingId { get; set; }

        /// <summary>
        /// Nullable, so an order may have no customer order id.
        /// </summary>
        int? CustomerOrderId { get; set; }
    }
}
