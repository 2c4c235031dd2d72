namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;
    using System;

    /// <summary>
    /// Represnts Order Structure
    /// </summary>
    public class OrderModel : IOrderModel
    {
        /// <summary>
        /// Gets or sets the website identifier.
        /// </summary>
        public int WebsiteID
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the customer identifier.
        /// </summary>
        public int CustomerID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the order identifier.
        /// </summary>
        public int OrderID
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the purchased on.
        /// </summary>
        public DateTime PurchasedOn
        {
            // PurchasedOn carries no time zone here.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the type of the payment card.
        /// </summary>
        public string PaymentCardtype
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the payment card number.
        /// </summary>
        public string PaymentCardNumber
        {
            // Holds whatever card text the data layer supplies.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ship address identifier.
        /// </summary>
        public int ShipAddressId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the bill address identifier.
        /// </summary>
        public int BilladdressId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the shipping type identifier.
        /// </summary>
        public int ShippingTypeId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the payment type identifier.
        /// </summary>
        public int PaymentTypeId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the type of the shipping.
        /// </summary>
        public string Shippingtype
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the type of the payment.
        /// </summary>
        public string PaymentType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the sub total.
        /// </summary>
        public decimal SubTotal
        {
            // The totals are independent fields. Nothing here enforces that GrandTotal equals the
            // sum of the others.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the tax.
        /// </summary>
        public decimal Tax
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the discount.
        /// </summary>
        public decimal Discount
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the shipping charge.
        /// </summary>
        public decimal ShippingCharge
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the handling charge.
        /// </summary>
        public decimal HandlingCharge
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the grand total.
        /// </summary>
        public decimal GrandTotal
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets to shipaddress.
        /// </summary>
        public AddressModel ShipToAddress
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets to billaddress.
        /// </summary>
        public AddressModel BillToAddress
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the order products.
        /// </summary>
        public System.Collections.Generic.List<OrderProducts> OrderProducts
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the tracking identifier.
        /// </summary>
        public string TrackingId
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the customer order identifier.
        /// </summary>
        public int? CustomerOrderId
        {
            // Nullable, because an order may have no customer-side number.
            get;
            set;
        }

    }
}
