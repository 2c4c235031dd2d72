/*
 * Declares a checkout state that gathers the carts, shipping options, billing and shipping
 * addresses, tax request, order, payment data and coupon outcome in one object. All charges,
 * discounts and totals are decimals, while the coupon codes are held together in one string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using DealerPortal.Model.Datastructure.ShoppingCart;

using DealerPortal.Model.Datastructure.CheckOut;
using DealerPortal.Model.Datastructure.Account;
using DealerPortal.Model.Avalara;
using DealerPortal.Model.Datastructure.Order;

namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface ICombinedCheckOut
    {
        string Selected { get; set; }

        /// <summary>
        /// Tax on the shipping charge and tax on the handling charge are held here, apart from the
        /// charges themselves.
        /// </summary>
        decimal TaxShipAmount { get; set; }

        decimal TaxHandleAmount { get; set; }

        string TaxMessage { get; set; }

        string ShipZip { get; set; }

        List<Datastructure.ShoppingCart.ShoppingCart> ListShoppingCart { get; set; }

        /// <summary>
        /// One entry per shipping option, each carrying its own ship and handling amounts.
        /// </summary>
        List<ShippingAmount> ListShippingAmount { get; set; }

        Address BillAddress { get; set; }

        Address ShipAddress { get; set; }

        String Guid { get; set; }

        String CartName { get; set; }

        bool IsAllowShippingToDifferentAddress { get; set; }

        TaxRequest TaxRequest { get; set; }

        Datastructure.Order.Order Order { get; set; }

        Payment Payment { get; set; }

        decimal HdShipAmount { get; set; }
       
        decimal HdHandleAmount { get; set; }

        ComboPayment ComboPayment { get; set; }

        decimal Discount { get; set; }

        string CouponCodes { get; set; }

        string CouponMessage { get; set; }

        string StateCode { get; set; }

        decimal Ttotal { get; set; }

        decimal Gtotal { get; set; }

        decimal Dtotal { get; set; }
        decimal Stotal { get; set; }
    }
}
