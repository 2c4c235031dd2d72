/*
 * Contract that takes a shipping method and an address and returns an AddressModel.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;

namespace DealerPortal.Shipping.Contracts
{
    public interface IUSPSAddressVerification
    {
        AddressModel VerifyAddress(ShippingMethod shippingMethod, AddressModel address);
    }
}
