/*
 * Gets UPS rate quotes for a cart through the InShip Upsrates component and writes them into the
 * given ShippingMethod. Account settings are read by name from shippingMethod.Configuraiton, the
 * sender and recipient come from the store and shipping addresses, and packages come from the
 * injected IShippingPackageServices. After GetRates, each returned service becomes one
 * ShippingAmounts entry, and the same ShippingMethod instance is returned.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Model.Datastructure.ShoppingCart;
using DealerPortal.Shipping.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using nsoftware.InShip;

namespace DealerPortal.Shipping.Services
{
    public class UPSRateService : IUPSRateService, IUSPSShippingCharge
    {
        /// <summary>
        /// Set once by the constructor and used only to build the package list.
        /// </summary>
        private readonly IShippingPackageServices ShippingPackageServices;
        public UPSRateService(IShippingPackageServices shippingPackageServices)
        {
            this.ShippingPackageServices = shippingPackageServices;
        }
        public ShippingMethod GetShippingCharge(List<ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress)
        {
            try
            {
                // Where() never returns null, so FirstOrDefault is checked: a missing named entry
                // gives "" here instead of throwing.
                Upsrates upsrates = new Upsrates()
                {
                    UPSAccount = new UPSAccount()
                    {
                        Server = shippingMethod.Configuraiton.Where(x => x.Name == "URL").FirstOrDefault()==null?"":shippingMethod.Configuraiton.Where(x => x.Name == "URL").FirstOrDefault().Value+"Rate",
                        Password = shippingMethod.Configuraiton.Where(x => x.Name == "Password").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "Password").FirstOrDefault().Value,
                        UserId = shippingMethod.Configuraiton.Where(x => x.Name == "UserId").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "UserId").FirstOrDefault().Value,
                        AccessKey = shippingMethod.Configuraiton.Where(x => x.Name == "DeveloperKey").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "DeveloperKey").FirstOrDefault().Value,
                        AccountNumber = shippingMethod.Configuraiton.Where(x => x.Name == "AccountNumber").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "AccountNumber").FirstOrDefault().Value
                    }
                };
                // For both addresses, only the state, ZIP code and country are passed.
                upsrates.SenderAddress.State = storeAddress.State;
                upsrates.SenderAddress.ZipCode = storeAddress.ZipCode;
                upsrates.SenderAddress.CountryCode = storeAddress.Country;
                upsrates.RecipientAddress.State = shippingAddress.State;
                upsrates.RecipientAddress.ZipCode = shippingAddress.ZipCode;
                upsrates.RecipientAddress.CountryCode = shippingAddress.Country;
                // Packages come from the obsolete CreatePackage, which counts quantities.
                // MaxPackageWeight has to parse as an integer.
                ShippingPackageServices.CreatePackage(cart, Convert.ToInt32(shippingMethod.Configuraiton.Where(x => x.Name == "MaxPackageWeight").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "MaxPackageWeight").FirstOrDefault().Value)).ForEach(x =>
                {
                    // Packages are added in the order that CreatePackage returns them.
                    upsrates.Packages.Add(x);
                });
 
                // No single service is requested, so the results are read from the Services
                // collection, which may list several.
                upsrates.RequestedService = ServiceTypes.stUnspecified;
                upsrates.GetRates();
                // The list is replaced on every call. If UPS returns no services, the method ends
                // with an empty list rather than any earlier amounts.
                shippingMethod.ShippingAmounts = new List<ShippingAmounts>();

                if (upsrates.Services.Count > 0)
                {
                    // Every service gets the same HandlingAmount, parsed as an integer, with 0
                    // when the entry is missing. The shipping amount is the account net charge
                    // when that is not empty, and otherwise the list net charge.
                    shippingMethod.ShippingAmounts.AddRange(upsrates.Services.Select(x => new ShippingAmounts()
                    {
                        Name=x.ServiceTypeDescription,
                        HandlingAmount= Convert.ToInt32(shippingMethod.Configuraiton.Where(y=>y.Name=="HandlingAmount").FirstOrDefault()==null? "0" : shippingMethod.Configuraiton.Where(y => y.Name == "HandlingAmount").FirstOrDefault().Value),
                        ShippingAmount= Convert.ToDecimal(x.AccountNetCharge!=""?x.AccountNetCharge:x.ListNetCharge)
                    }));
                }
            }
            catch (Exception)
            {
                // A bare throw passes any failure to the caller with its stack trace intact,
                // whether it comes from a config value that does not parse or from GetRates.
                throw;
            }
            return shippingMethod;
        }
    }
}
