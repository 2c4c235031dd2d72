/*
 * Quotes FedEx Freight rates through the nsoftware InShip Fedexfreightrates component and writes
 * them to the passed shipping method, which is changed in place and then returned. The sender
 * comes from the store address, the recipient from the shipping address, and the packages from
 * ShippingPackageServices.CreateFreightPackage. After GetRates, each returned service becomes one
 * ShippingAmounts entry carrying the configured handling charge. Exceptions from the component are
 * passed on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DealerPortal.Model.Datastructure.ShoppingCart;
using DealerPortal.Model.Datastructure.CheckOutV2;
using nsoftware.InShip;
using DealerPortal.Shipping.Contracts;

namespace DealerPortal.Shipping.Services
{
    public class FedExFreightRateService : IFedExFreightRateService, IUSPSShippingCharge
    {
        private readonly IShippingPackageServices ShippingPackageServices;
        /// <summary>
        /// The package builder comes from the caller and is used for every rate request.
        /// </summary>
        public FedExFreightRateService(IShippingPackageServices shippingPackageServices)
        {
            ShippingPackageServices = shippingPackageServices;
        }
        public ShippingMethod GetShippingCharge(List<ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress)
        {
            try
            {
                Fedexfreightrates Fedexfreightship = new Fedexfreightrates
                {
                    FedExAccount = new FedExAccount { DeveloperKey = "YOUR_DEVELOPER_KEY", Password = "YOUR_PASSWORD", AccountNumber = "YOUR_ACCOUNT_NUMBER", MeterNumber = "YOUR_METER_NUMBER" }
                };
                Fedexfreightship.RuntimeLicense = "YOUR_RUNTIME_LICENSE";
                // Turns off the component's SOAP mode before any request is sent.
                Fedexfreightship.Config("UseSOAP=false");
                Fedexfreightship.SenderAddress.Address1 = storeAddress.Address;
                Fedexfreightship.SenderAddress.City = storeAddress.City;
                Fedexfreightship.SenderAddress.State = storeAddress.State;
                Fedexfreightship.SenderAddress.ZipCode = storeAddress.ZipCode;
                Fedexfreightship.SenderAddress.CountryCode = storeAddress.Country;

                Fedexfreightship.FedExAccount.Server = "https://gateway.fedex.com/xml";
                // The full recipient address is used only when the street, state alias and country
                // alias are all set. Otherwise the recipient borrows the sender's street and
                // country, keeps its own zip and has no state.
                if (shippingAddress.Address != null && shippingAddress.AlaisState != null && shippingAddress.AlaisCountry != null)
                {
                    Fedexfreightship.RecipientAddress.Address1 = shippingAddress.Address;
                    Fedexfreightship.RecipientAddress.State = shippingAddress.AlaisState;
                    Fedexfreightship.RecipientAddress.ZipCode = shippingAddress.ZipCode;
                    Fedexfreightship.RecipientAddress.CountryCode = shippingAddress.AlaisCountry;
                }
                else
                {
                    Fedexfreightship.RecipientAddress.Address1 = Fedexfreightship.SenderAddress.Address1;
                    Fedexfreightship.RecipientAddress.ZipCode = shippingAddress.ZipCode;
                    Fedexfreightship.RecipientAddress.CountryCode = Fedexfreightship.SenderAddress.CountryCode;
                }
                Fedexfreightship.RecipientAddress.AddressFlags = 2;

                // Each package built from the cart is added in the order the builder returns it.
                ShippingPackageServices.CreateFreightPackage(cart).ForEach(x =>
                {
                    Fedexfreightship.Packages.Add(x);
                });

                // Total weight sums NetWeight × Quantity over items not marked FreeShip, with a
                // floor of 151: a total of 120 lbs sends "151", and 200.5 lbs sends "200.5".
                Fedexfreightship.TotalWeight = cart.Where(p => p.FreeShip == false).Sum(p => p.NetWeight * p.Quantity) > 151 ? cart.Where(p => p.FreeShip == false).Sum(p => p.NetWeight * p.Quantity).ToString() : "151";
                Fedexfreightship.RequestedService = ServiceTypes.sdFedexFreightPriorityFreight;
                Fedexfreightship.RateType = FedexfreightratesRateTypes.rtFedexFreightAccountRate;
                Fedexfreightship.GetRates();

                // Amounts are reset before the results are read, so when no service comes back the
                // method returns an empty list.
                shippingMethod.ShippingAmounts = new List<ShippingAmounts>();
                if (Fedexfreightship.Services.Count > 0)
                {
                    // The HandlingCharge setting is read once and attached unchanged to every
                    // service; without it the handling amount is 0.
                    var handling = shippingMethod.Configuraiton.FirstOrDefault(y => y.Name == "HandlingCharge") == null ? 0 : Convert.ToDecimal(shippingMethod.Configuraiton.FirstOrDefault(y => y.Name == "HandlingCharge").Value);
                    for (int i = 0; i < Fedexfreightship.Services.Count; i++)
                    {
                        var name = Fedexfreightship.Services[i].ServiceTypeDescription;
                        // The shipping amount is the account base charge plus the account total
                        // discount as returned, e.g. 410 and -60 give 350. Handling is stored
                        // separately and is not added here.
                        var amount = Convert.ToDecimal(Convert.ToDecimal(Fedexfreightship.Services[i].AccountBaseCharge) + Convert.ToDecimal(Fedexfreightship.Services[i].AccountTotalDiscount));
                        shippingMethod.ShippingAmounts.Add(new ShippingAmounts
                        {
                            HandlingAmount = handling,
                            Name = name,
                            ShippingAmount = amount
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return shippingMethod;
        }
    }
}
