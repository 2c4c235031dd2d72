/*
 * Prices a cart with USPS through the InShip Uspsrates component. Settings are read by name from
 * the shipping method's Configuraiton list, and IShippingPackageServices splits the cart into
 * packages. After GetRates, the method's ShippingAmounts is replaced with one entry per returned
 * service, and the same ShippingMethod object is returned.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Model.Datastructure.ShoppingCart;
using DealerPortal.Shipping.Contracts;
using nsoftware.InShip;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DealerPortal.Shipping.Services
{
    public class USPSShippingCharge : IUSPSShippingCharge
    {
        private readonly IShippingPackageServices ShippingPackageServices;
        public USPSShippingCharge(IShippingPackageServices shippingPackageServices)
        {
            ShippingPackageServices = shippingPackageServices;
        }

        public ShippingMethod GetShippingCharge(List<ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress)
        {
            try
            {
                // Missing SingleItemQuantity or MultipleItemQuantity entries give 0; a present
                // Value must parse as an integer or Convert throws. Both values become the maximum
                // package weight handed to CreatePackage.
                int lessWeightPackageMaxShipWeight = shippingMethod.Configuraiton.Where(x => x.Name == "SingleItemQuantity").FirstOrDefault() == null ? 0 : Convert.ToInt32(shippingMethod.Configuraiton.Where(x => x.Name == "SingleItemQuantity").FirstOrDefault().Value);
                int moreWeightPackageMaxShipWeight = shippingMethod.Configuraiton.Where(x => x.Name == "MultipleItemQuantity").FirstOrDefault() == null ? 0 : Convert.ToInt32(shippingMethod.Configuraiton.Where(x => x.Name == "MultipleItemQuantity").FirstOrDefault().Value);


                // Server, Password and UserId fall back to empty strings when their entries are
                // absent.
                var UspsRates = new Uspsrates
                {
                    USPSAccount = new USPSAccount
                    {
                        Server = shippingMethod.Configuraiton.Where(x => x.Name == "URL").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "URL").FirstOrDefault().Value,
                        Password = shippingMethod.Configuraiton.Where(x => x.Name == "Password").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "Password").FirstOrDefault().Value,
                        UserId = shippingMethod.Configuraiton.Where(x => x.Name == "UserId").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "UserId").FirstOrDefault().Value
                    }
                };

                // Only ZIP codes are set for sender and recipient.
                UspsRates.SenderAddress.ZipCode = storeAddress.ZipCode;
                UspsRates.RecipientAddress.ZipCode = shippingAddress.ZipCode;

                // A one-line cart uses the single-item limit, two or more lines the multiple-item
                // limit; an empty cart adds no packages but GetRates still runs.
                if (cart.Count() == 1)
                    ShippingPackageServices.CreatePackage(cart, Convert.ToInt32(lessWeightPackageMaxShipWeight)).ForEach(x => UspsRates.Packages.Add(x));
                else if (cart.Count() > 1)
                    ShippingPackageServices.CreatePackage(cart, Convert.ToInt32(moreWeightPackageMaxShipWeight)).ForEach(x => UspsRates.Packages.Add(x));

                // No particular service is requested, so Services may hold several entries.
                UspsRates.RequestedService = nsoftware.InShip.ServiceTypes.stUnspecified;

                UspsRates.GetRates();

                // Earlier amounts are discarded; if no services come back the list stays empty.
                // Each service gets its escaped superscript mark turned into ®, HandlingAmount
                // from config (0 if absent) and ShippingAmount from ListNetCharge.
                shippingMethod.ShippingAmounts = new List<ShippingAmounts>();
                if (UspsRates.Services.Count > 0)
                    shippingMethod.ShippingAmounts.AddRange(UspsRates.Services.Select(x => new ShippingAmounts { Name = x.ServiceTypeDescription.Replace("&lt;sup&gt;&amp;reg;&lt;/sup&gt;", "®"), HandlingAmount = Convert.ToInt32(shippingMethod.Configuraiton.Where(y => y.Name == "HandlingAmount").FirstOrDefault() == null ? "0" : shippingMethod.Configuraiton.Where(y => y.Name == "HandlingAmount").FirstOrDefault().Value), ShippingAmount = Convert.ToDecimal(x.ListNetCharge) }));

            }
            catch (Exception)
            {
                // Errors from configuration parsing, packaging or GetRates reach the caller
                // unchanged.
                throw;
            }
            // The caller's own object is returned, now holding the new ShippingAmounts.
            return shippingMethod;

        }
    }
}
