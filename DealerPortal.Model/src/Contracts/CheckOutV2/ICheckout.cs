/*
 * Declares the full checkout state of one customer on one website: the cart, chosen addresses,
 * shipping amounts and their tax, discount and coupon codes, totals, payment method and card data,
 * express-payment token fields, status, notes and invoice number. Address choices are held both as
 * ids and as address models, and the shipping addresses are kept as a list.
 */
using System;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ICheckout
    {
        int Id { get; set; }

        int WebsiteId { get; set; }

        int CustomerId { get; set; }

        bool CouponFreeShip { get; set; }

        decimal DiscountPrice { get; set; }

        Datastructure.CheckOutV2.Tax ShippingTax { get; set; }

        decimal ShippingCharge { get; set; }

        decimal HandlingCharge { get; set; }

        Datastructure.CheckOutV2.ShippingAmounts ShippingAmount { get; set; }

        int ShippingAddressId { get; set; }

        int BillingAddressId { get; set; }

        decimal SumOfTax { get; set; }

        decimal SubTotal { get; set; }

        decimal GrandTotal { get; set; }

        List<Datastructure.CheckOutV2.AddressModel> ShippingAddress { get; set; }

        Datastructure.CheckOutV2.AddressModel BillingAddress { get; set; }

        List<Datastructure.ShoppingCart.ShoppingCart> Cart { get; set; }

        String CouponCodes { get; set; }

        int PaymentMethodId { get; set; }

        /// <summary>
        /// Card uses the referenced payment library's card type, while PaymentCard holds the
        /// entered card details; both sit on the same checkout.
        /// </summary>
        nsoftware.InPay.EPCard Card { get; set; }

        int StatusID { get; set; }

        int ShipTypeId { get; set; }

        Datastructure.CheckOutV2.CardDetails PaymentCard { get; set; }

        int DealerFullFillID { get; set; }

        String PaymentMethodName { get; set; }

        string PaymentCardType { get; set; }

        string PaypalToken { get; set; }

        string PaypalPayerId { get; set; }

        string PaypalStatus { get; set; }

        string Notes { get; set; }

        string InvoiceNumber { get; set; }
    }
}
