/*
 * Declares the request to apply a coupon at checkout. The ship-to country, state, city and zip,
 * the payment and ship type ids as strings, the ship address id and the coupon code are all marked
 * Required, while the customer, website and cart carry no such mark.
 */
using System.Collections.Generic;

using DealerPortal.Model.Datastructure.ShoppingCart;
using System.ComponentModel.DataAnnotations;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IAddCoupon
    {
        [Required]
        string ShipCountry { get; set; }
        [Required]
        string ShipState { get; set; }
        [Required]
        string ShipCity { get; set; }
        [Required]
        string ShipZip { get; set; }
        [Required]
        string PaymentTypeId { get; set; }
        [Required]
        string ShipTypeId { get; set; }
        [Required]
        int ShipAddressId { get; set; }
        [Required]
        string CouponCode { get; set; }

        int CustomerId { get; set; }

        int WebsiteId { get; set; }

        List<Datastructure.ShoppingCart.ShoppingCart> Cart { get; set; }
    }
}
