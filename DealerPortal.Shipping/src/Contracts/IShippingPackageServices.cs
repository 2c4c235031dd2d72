/*
 * Contract that turns a cart into InShip PackageDetail lists: by one maximum weight, as freight,
 * or with separate single- and multiple-item weights for SMA.
 */
using DealerPortal.Model.Datastructure.ShoppingCart;
using nsoftware.InShip;
using System.Collections.Generic;

namespace DealerPortal.Shipping.Contracts
{
    public interface IShippingPackageServices
    {
        List<PackageDetail> CreatePackage(List<ShoppingCart> cart, decimal maxPackageWeight);
        List<PackageDetail> CreateFreightPackage(List<ShoppingCart> cart);
        List<PackageDetail> CreatePackageSMA(List<ShoppingCart> cart, decimal singleItemPackageWeight, decimal multipleItemPaclageWeight);
    }
}
