/*
 * Contract for FedEx rating: from cart, shipping method, both addresses and an SMA flag, it
 * returns a ShippingMethod.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Model.Datastructure.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Shipping.Contracts
{
    public interface IFedExRateService
    {
        ShippingMethod GetShippingCharge(List<ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress, bool isSMA);
    }
}
