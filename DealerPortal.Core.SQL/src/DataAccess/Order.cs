/*
 * Describes one order of a website for a customer: optional user, money amounts, status, quote
 * link, due date, shipping method, carrier, PO number, guest, review, active and delete flags and
 * audit fields, plus its coupons, trackings, quote order histories, addresses and payments, each
 * starting as an empty set.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class Order
    {
        public Order()
        {
            // All five sets are created here so a new order can take coupons, trackings,
            // histories, addresses and payments without null checks; the setters can still replace
            // them.
            this.OrderReferenceCoupons = new HashSet<OrderReferenceCoupon>();
            this.OrderTrackings = new HashSet<OrderTracking>();
            this.QuoteOrderHistories = new HashSet<QuoteOrderHistory>();
            this.OrderReferenceAddresses = new HashSet<OrderReferenceAddress>();
            this.OrderPayments = new HashSet<OrderPayment>();
        }
    
        public int WebsiteID { get; set; }
        public int ID { get; set; }
        public Nullable<int> UserID { get; set; }
        public int CustomerID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Each amount is a nullable decimal, and nothing in this class derives GrandTotal from
        /// SubTotal, Discount, Tax, ShippingCharge or HandlingCharge, so whatever sets them decides
        /// how they relate.
        /// </summary>
        public Nullable<decimal> Discount { get; set; }
        public Nullable<decimal> Tax { get; set; }
        public Nullable<decimal> SubTotal { get; set; }
        public Nullable<decimal> ShippingCharge { get; set; }
        public Nullable<decimal> HandlingCharge { get; set; }
        public Nullable<decimal> GrandTotal { get; set; }
        public Nullable<int> StatusID { get; set; }
        public string Comments { get; set; }
        public Nullable<int> QuoteId { get; set; }
        public Nullable<System.DateTime> DueDate { get; set; }
        /// <summary>
        /// A single nullable int despite the plural name.
        /// </summary>
        public Nullable<int> ShippingMethods { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> Createdby { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> Modifiedby { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<bool> IsGuest { get; set; }
        public Nullable<bool> IsDelete { get; set; }
        public Nullable<int> CarrierId { get; set; }
        public string CarrierName { get; set; }
        public string PONumber { get; set; }
        public Nullable<int> CustomerOrderId { get; set; }
        public Nullable<bool> Isrevieworder { get; set; }
    
        public virtual User User { get; set; }
        public virtual Status Status { get; set; }
        public virtual Website Website { get; set; }
        public virtual ICollection<OrderReferenceCoupon> OrderReferenceCoupons { get; set; }
        public virtual ICollection<OrderTracking> OrderTrackings { get; set; }
        public virtual ICollection<QuoteOrderHistory> QuoteOrderHistories { get; set; }
        public virtual ICollection<OrderReferenceAddress> OrderReferenceAddresses { get; set; }
        public virtual ICollection<OrderPayment> OrderPayments { get; set; }
    }
}
