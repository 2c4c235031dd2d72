/*
 * Contract for computing tax on a cart shipped from a store to an address, and for authorizing
 * that tax once an order exists.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Model.Datastructure.ShoppingCart;
using System.Collections.Generic;


namespace DealerPortal.TaxCloud.Contracts
{
    public interface ITaxCloudServices
    {
        /// <summary>
        /// The cart is passed by ref, so an implementation may replace the caller's list reference.
        /// </summary>
        Tax GetTax(TaxCloudConfigration taxCloudConfigration, AddressModel shippingAddress, AddressModel storeAddress, ShippingAmounts ShippingAmount, ref List<ShoppingCart> cart);
        void AuthorizeTax(TaxCloudConfigration configuration, int websiteId, int orderId, string cartName, int customerId);
    }
}
