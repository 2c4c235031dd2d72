/*
 * Contract for pricing a cart through Conway, from cart, shipping method, destination and store
 * addresses and an SMA flag.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Model.Datastructure.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Shipping.Contracts
{
    public interface IConwayService
    {
        ShippingMethod GetConwayCharge(List<ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress, bool isSMA);
    }
}
