/*
 * Holds the state of one checkout: site and customer, cart lines, addresses, shipping and tax
 * amounts, totals, coupon codes, payment method and card data, and PayPal Express fields. No
 * member computes anything, so each total and flag holds whatever its caller stored.
 */
namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using System.Collections.Generic;
    using DealerPortal.Model.Datastructure.ShoppingCart;
    using System.Web.Mvc;
    using Model.Contracts.CheckOutV2;

    using nsoftware.InPay;

    public class Checkout : ICheckout
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the website identifier.
        /// </summary>
        /// <value>
        /// The website identifier.
        /// </value>

        public int WebsiteId { get; set; }
        /// <summary>
        /// Gets or sets the customer identifier.
        /// </summary>

        public int CustomerId { get; set; }


        public bool CouponFreeShip { get; set; }

        public decimal DiscountPrice { get; set; }
        /// <summary>
        /// These address ids sit beside the full AddressModel properties below, and nothing here
        /// keeps the two in step.
        /// </summary>
        public int ShippingAddressId { get; set; }
        public int BillingAddressId { get; set; }

        public Tax ShippingTax { get; set; }

        public decimal ShippingCharge { get; set; }

        public decimal HandlingCharge { get; set; }

        public ShippingAmounts ShippingAmount { get; set; }

        public decimal SumOfTax { get; set; }
        public decimal SubTotal { get; set; }

        public decimal GrandTotal { get; set; }

        /// <summary>
        /// This is a list of shipping addresses, unlike the single BillingAddress; ShipToAddress
        /// further down holds one address.
        /// </summary>
        public List<AddressModel> ShippingAddress { get; set; }

        public AddressModel BillingAddress { get; set; }

        public List<ShoppingCart> Cart { get; set; }

        public string CouponCodes { get; set; }

        public int PaymentMethodId { get; set; }

        /// <summary>
        /// Card data appears twice, as the InPay library's EPCard here and as CardDetails in
        /// PaymentCard, and the class fills neither.
        /// </summary>
        public EPCard Card { get; set; }

        public int StatusID { get; set; }

        public AddressModel ShipToAddress { get; set; }

        public AddressModel BillToAddress { get; set; }

        public int ShipTypeId { get; set; }

        public CardDetails PaymentCard { get; set; }

        public int DealerFullFillID { get; set; }

        public string PaymentMethodName { get; set; }

        public string PaymentCardType { get; set; }

        /// <summary>
        /// The PayPal token, payer id and status pair with IsPaypalExpress, but no check here ties
        /// them together.
        /// </summary>
        public string PaypalToken { get; set; }

        public string PaypalPayerId { get; set; }
        public string PaypalStatus { get; set; }
        public bool IsPaypalExpress { get; set; }
        public string Notes { get; set; }
        public string InvoiceNumber { get; set; }
    }
}
