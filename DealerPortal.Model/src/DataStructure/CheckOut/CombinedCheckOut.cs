namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Avalara;
    using DealerPortal.Model.Contracts.CheckOut;
    using DealerPortal.Model.Datastructure.Account;
    using DealerPortal.Model.Datastructure.Order;
    using DealerPortal.Model.Datastructure.ShoppingCart;
    using DealerPortal.Model.DataStructure;
    using System.Collections.Generic;


    /// <summary>
    /// Carries the cart, addresses, shipping, tax, coupon and payment state for one checkout
    /// through the steps.
    /// </summary>
    public class CombinedCheckOut : BaseEntity, ICombinedCheckOut
    {
        public string Selected { get; set; }

        public decimal TaxShipAmount { get; set; }

        /// <summary>
        /// Gets or sets the tax handle amount.
        /// </summary>
        public decimal TaxHandleAmount { get; set; }

        public string TaxMessage { get; set; }

        public string ShipZip { get; set; }

        /// <summary>
        /// The carts and shipping options start null, so readers must check them before
        /// enumerating.
        /// </summary>
        public List<ShoppingCart> ListShoppingCart { get; set; }

        public List<ShippingAmount> ListShippingAmount { get; set; }

        /// <summary>
        /// Gets or sets the billing address.
        /// </summary>
        /// <value>
        /// The billing address.
        /// </value>
        public Address BillAddress { get; set; }

        /// <summary>
        /// Gets or sets the ship address.
        /// </summary>
        /// <value>
        /// The ship address.
        /// </value>
        public Address ShipAddress { get; set; }

        public string Guid { get; set; }

        public string CartName { get; set; }

        public bool IsAllowShippingToDifferentAddress { get; set; }

        public TaxRequest TaxRequest { get; set; }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>
        /// The order.
        /// </value>
        public Order Order { get; set; }

        /// <summary>
        /// Gets or sets the Payment.
        /// </summary>
        public Payment Payment { get; set; }

        public decimal HdShipAmount { get; set; }

        public decimal HdHandleAmount { get; set; }

        public ComboPayment ComboPayment { get; set; }

        public decimal Discount { get; set; }

        public string CouponCodes { get; set; }

        public string CouponMessage { get; set; }

        public string StateCode { get; set; }

        /// <summary>
        /// Ttotal, Gtotal, Dtotal and Stotal are separate settable values. Nothing here keeps them
        /// consistent with each other or with the amounts above.
        /// </summary>
        public decimal Ttotal { get; set; }

        public decimal Gtotal { get; set; }

        public decimal Dtotal { get; set; }

        public decimal Stotal { get; set; }
    }
}
