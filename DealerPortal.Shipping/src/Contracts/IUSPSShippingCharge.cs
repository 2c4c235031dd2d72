/*
 * Contract for USPS rating of a cart between store and shipping addresses; unlike the FedEx and
 * Conway contracts, no SMA flag.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Model.Datastructure.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Shipping.Contracts
{
    public interface IUSPSShippingCharge
    {
        ShippingMethod GetShippingCharge(List<ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress);
    }
}
