namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;
    /// <summary>
    /// Represents Order Mail
    /// </summary>
    public class OrderMail : IOrderMail
    {
        /// <summary>
        /// Gets or sets the account no.
        /// </summary>
        public string AccountNo { get; set; }

        /// <summary>
        /// Gets or sets the account URL.
        /// </summary>
        public string AccountUrl { get; set; }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the login URL.
        /// </summary>
        public string LoginUrl { get; set; }

        /// <summary>
        /// Gets or sets the logo.
        /// </summary>
        public string Logo { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the order BillTo address.
        /// </summary>
        public string OrderBillAddress { get; set; }

        /// <summary>
        /// Gets or sets the order comments.
        /// </summary>
        public string OrderComments { get; set; }

        /// <summary>
        /// Gets or sets the order date.
        /// </summary>
        public string OrderDate { get; set; }

        /// <summary>
        /// Gets or sets the order discout.
        /// </summary>
        public string OrderDiscout { get; set; }

        /// <summary>
        /// Gets or sets the order grand total.
        /// </summary>
        public string OrderGrandTotal { get; set; }

        /// <summary>
        /// Gets or sets the order handle total.
        /// </summary>
        public string OrderHandleTotal { get; set; }

        /// <summary>
        /// Gets or sets the order identifier.
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// Gets or sets the order items.
        /// </summary>
        public string OrderItems { get; set; }

        /// <summary>
        /// Gets or sets the order ShipTo address.
        /// </summary>
        public string OrderShipAddress { get; set; }

        /// <summary>
        /// Gets or sets the order ship total.
        /// </summary>
        public string OrderShipTotal { get; set; }

        /// <summary>
        /// Gets or sets the order status.
        /// </summary>
        public string OrderStatus { get; set; }

        /// <summary>
        /// Gets or sets the order sub total.
        /// </summary>
        public string OrderSubTotal { get; set; }

        /// <summary>
        /// Gets or sets the order tax.
        /// </summary>
        public string OrderTax { get; set; }

        /// <summary>
        /// Gets or sets the password link.
        /// </summary>
        public string PasswordLink { get; set; }

        /// <summary>
        /// Gets or sets the pay ship method.
        /// </summary>
        public string PayShipMethod { get; set; }

        /// <summary>
        /// Gets or sets the phone.
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the ship comments.
        /// </summary>
        public string ShipComments { get; set; }

        /// <summary>
        /// Gets or sets the shipment no.
        /// </summary>
        public string ShipmentNov { get; set; }

        /// <summary>
        /// Gets or sets the shipping method.
        /// </summary>
        public string ShippingMethod { get; set; }

        /// <summary>
        /// Gets or sets the name of the store.
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the user password.
        /// </summary>
        public string UserPassword { get; set; }

        /// <summary>
        /// Gets or sets the web URL.
        /// </summary>
        public string WebUrl { get; set; }

        /// <summary>
        /// Gets or sets the shipment no.
        /// </summary>
        public string ShipmentNo { get; set; }

        /// <summary>
        /// Gets or sets the customer order identifier.
        /// </summary>
        public int? CustomerOrderId { get; set; }

        /// <summary>
        /// Gets or sets the type of the payment.
        /// </summary>
        public string PaymentType { get; set; }

        /// <summary>
        /// Gets or sets the type of the payment card.
        /// </summary>
        public string PaymentCardType { get; set; }
    }
}
