using nsoftware.InShip;
using System;
using System.Collections.Generic;
using DealerPortal.Model;
using System.Linq;
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Model.Datastructure.ShoppingCart;
using DealerPortal.Shipping.Contracts;
using DealerPortal.Model.Datastructure.Order;

namespace DealerPortal.Shipping.Services
{
    /// <summary>
    /// Quotes courier rates for a cart by filling an InShip rate request from the shipping method's
    /// configuration entries and the cart's packages.
    /// </summary>
    public class FedExRateService : IFedExRateService
    {
        private readonly IShippingPackageServices ShippingPackageServices;

        public FedExRateService(IShippingPackageServices shippingPackageServices)
        {
            ShippingPackageServices = shippingPackageServices;
        }

        /// <summary>
        /// Fills and returns the same shippingMethod instance that was passed in. Its
        /// ShippingAmounts list is replaced on every call, so earlier quotes are dropped. isSMA
        /// chooses the local package split over the shared package service.
        /// </summary>
        public ShippingMethod GetShippingCharge(List<DealerPortal.Model.Datastructure.ShoppingCart.ShoppingCart> cart, ShippingMethod shippingMethod, AddressModel shippingAddress, AddressModel storeAddress, bool isSMA)
        {
            try
            {
                // Get the NSoftware API
                Fedexrates Fedexrateship = new Fedexrates
                {
                    FedExAccount = new FedExAccount
                    {
                        DeveloperKey = shippingMethod.Configuraiton.Where(x => x.Name == "DeveloperKey").FirstOrDefault() == null
                            ? ""
                            : shippingMethod.Configuraiton.Where(x => x.Name == "DeveloperKey")
                                .FirstOrDefault()
                                .Value,
                        Password =
                            shippingMethod.Configuraiton.Where(x => x.Name == "Password").FirstOrDefault() == null
                                ? ""
                                : shippingMethod.Configuraiton.Where(x => x.Name == "Password").FirstOrDefault().Value,
                        AccountNumber =
                            shippingMethod.Configuraiton.Where(x => x.Name == "AccountNumber").FirstOrDefault() == null
                                ? ""
                                : shippingMethod.Configuraiton.Where(x => x.Name == "AccountNumber")
                                    .FirstOrDefault()
                                    .Value,
                        MeterNumber =
                            shippingMethod.Configuraiton.Where(x => x.Name == "MeterNumber").FirstOrDefault() == null
                                ? ""
                                : shippingMethod.Configuraiton.Where(x => x.Name == "MeterNumber")
                                    .FirstOrDefault()
                                    .Value
                    }
                };

                // Set the address of the sender of the package
                Fedexrateship.SenderAddress.Address1 = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "address line1").FirstOrDefault() == null
                    ? ""
                    : shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "address line1").FirstOrDefault().Value;

                // Sender address settings are matched case-insensitively, while the account keys
                // above are matched on their exact names.
                Fedexrateship.SenderAddress.City = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "city").FirstOrDefault() == null
                    ? ""
                    : shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "city").FirstOrDefault().Value;

                Fedexrateship.SenderAddress.State = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "state").FirstOrDefault() == null
                    ? ""
                    : shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "state").FirstOrDefault().Value;

                Fedexrateship.SenderAddress.ZipCode = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "zip").FirstOrDefault() == null
                    ? ""
                    : shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "zip").FirstOrDefault().Value;

                Fedexrateship.SenderAddress.CountryCode = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "country").FirstOrDefault() == null
                    ? ""
                    : shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "country").FirstOrDefault().Value;

                // Set the URL of the FedEx server to be used

                Fedexrateship.FedExAccount.Server = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "url").FirstOrDefault() == null
                    ? ""
                    : shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "url").FirstOrDefault().Value;

                // Set the address destination

                if (shippingAddress.Address != null && shippingAddress.AlaisState != null && shippingAddress.AlaisCountry != null)
                {
                    // The recipient city is never set on this path either. The rate is driven by
                    // the street, state, zip and country.
                    Fedexrateship.RecipientAddress.Address1 = shippingAddress.Address;
                    Fedexrateship.RecipientAddress.State = shippingAddress.AlaisState;
                    Fedexrateship.RecipientAddress.ZipCode = shippingAddress.ZipCode;
                    Fedexrateship.RecipientAddress.CountryCode = shippingAddress.AlaisCountry;
                }
                else
                {
                    // When the destination lacks a street, state or country, the quote falls back
                    // to the sender's street line and country together with the customer's zip
                    // code. Recipient city and state are not set on this path.
                    Fedexrateship.RecipientAddress.Address1 = Fedexrateship.SenderAddress.Address1;
                    Fedexrateship.RecipientAddress.ZipCode = shippingAddress.ZipCode;
                    Fedexrateship.RecipientAddress.CountryCode = Fedexrateship.SenderAddress.CountryCode;
                }
                Fedexrateship.RecipientAddress.AddressFlags = 2;

                // Set the type of shipping to be used
                Fedexrateship.RequestedService = ServiceTypes.stUnspecified;

                // Depending on the items in a SMA shipment and the non SMA shipment, create a list of packages which contains each package in the shipment

                if (isSMA)
                {
                    // The maximum weight of a single item package is read from the configuration.
                    decimal SingleItemShipmentWeight = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "single item qty").FirstOrDefault() == null ? 0 : Convert.ToDecimal(shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "single item qty").FirstOrDefault().Value);

                    // The maximum weight of a multiple items package is read from the configuration.
                    decimal MultipleItemsShipmentWeight = shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "multiple item qty").FirstOrDefault() == null ? 0 : Convert.ToDecimal(shippingMethod.Configuraiton.Where(x => x.Name.ToLower() == "multiple item qty").FirstOrDefault().Value);

                    // Create all packages by passing the cart and the weights.
                    // The method then calculates the number of packages required and adds those packages to a list.
                    List<PackageDetail> packagelist = CreatePackageSMA(cart, SingleItemShipmentWeight, MultipleItemsShipmentWeight);

                    // Add all packages to the header
                    foreach (PackageDetail package in packagelist)
                    {
                        Fedexrateship.Packages.Add(package);
                    }
                }
                else
                {
                    // The package service receives MaxPackageWeight as an integer. Convert.ToInt32
                    // throws a FormatException on text such as "12.5".
                    ShippingPackageServices.CreatePackage(cart, Convert.ToInt32(shippingMethod.Configuraiton.Where(x => x.Name == "MaxPackageWeight").FirstOrDefault() == null ? "" : shippingMethod.Configuraiton.Where(x => x.Name == "MaxPackageWeight").FirstOrDefault().Value))
                        .ForEach(x =>
                       {
                           Fedexrateship.Packages.Add(x);
                       });
                }

                // Calculate the total weight of the shipment, leaving out items with free shipping
                Fedexrateship.TotalWeight = cart.Where(p => p.FreeShip == false).Sum(p => p.NetWeight * p.Quantity).ToString();

                // Set the rate type to be used
                Fedexrateship.RateType = FedexratesRateTypes.rtList;

                // Set the NSoftware runtime license
                Fedexrateship.RuntimeLicense = "YOUR_INSHIP_RUNTIME_LICENSE";

                // Get rates
                Fedexrateship.GetRates();

                // Based on the values set above, try to get a value from the request
                shippingMethod.ShippingAmounts = new List<ShippingAmounts>();
                // Rates are read when the component reported no warning or returned at least one
                // service.
                if (Fedexrateship.Config("Warning") == "" || Fedexrateship.Services.Count > 0)
                {
                    // One handling fee from configuration is attached to every offered service. It
                    // is kept apart from the carrier charge.
                    decimal handlingFee = shippingMethod.Configuraiton.Where(y => y.Name == "HandlingCharge").FirstOrDefault() == null ? 0 : Convert.ToDecimal(shippingMethod.Configuraiton.Where(y => y.Name == "HandlingCharge").FirstOrDefault().Value);
                    for (int i = 0; i < Fedexrateship.Services.Count; i++)
                    {
                        string name = Fedexrateship.Services[i].ServiceTypeDescription;
                        // The service type enum name is stored as text alongside the readable
                        // description.
                        string ShipServiceType = Fedexrateship.Services[i].ServiceType.ToString();
                        // The carrier charge is the account base charge plus the account
                        // surcharges. For example, 12.40 plus 3.10 gives 15.50, and handling is
                        // not included.
                        decimal amount = Convert.ToDecimal(Convert.ToDecimal(Fedexrateship.Services[i].AccountBaseCharge) + Convert.ToDecimal(Fedexrateship.Services[i].AccountTotalSurcharge));

                        ShippingAmounts newAmount = new ShippingAmounts
                        {
                            HandlingAmount = handlingFee,
                            Name = name,
                            ShippingAmount = amount,
                            ShipServiceType = ShipServiceType
                        };
                        shippingMethod.ShippingAmounts.Add(newAmount);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in building the request, getting rates or converting a setting
                // reaches the caller, and no partial quote is returned.
                throw e;
            }

            // Return the quote
            return shippingMethod;
        }

        /// <summary>
        /// Splits the cart into package weights for SMA shipments. Single item lines ship one unit
        /// per package. A lone multiple item line is split against singleItemPackageWeight, and two
        /// or more lines are packed together against multipleItemPackageWeight. An empty multiple
        /// item group adds nothing.
        /// </summary>
        public List<PackageDetail> CreatePackageSMA(List<ShoppingCart> cart, decimal singleItemPackageWeight, decimal multipleItemPackageWeight)
        {
            // Create a list of packages and split the cart into single and multiple item shipments
            List<PackageDetail> PackageList = new List<PackageDetail>();
            // Only a ShipType of "s", in any case, counts as single item shipping. A null ShipType
            // falls into the multiple item group.
            List<ShoppingCart> singleItemShipment = cart.Where(x => x.ShipType != null && x.ShipType.ToLower() == "s").ToList();
            List<ShoppingCart> multipleItemShipment = cart.Where(x => x.ShipType == null || x.ShipType.ToLower() != "s").ToList();

            // For each item in the single item shipment, create a package with the item quantity set to one
            foreach (ShoppingCart item in singleItemShipment)
            {
                // Each unit becomes its own package at the item's net weight, with no check
                // against any limit. Quantity 3 gives three packages.
                for (int i = 0; i < item.Quantity; i++)
                {
                    PackageList.Add(CreatePackageItem(item.NetWeight));
                }
            }

            // If there is only 1 type of item in the multiple item shipment, use the process for a single item.
            if (multipleItemShipment.Count() == 1)
            {
                // Get the weight and quantity of the item
                decimal weight = multipleItemShipment.FirstOrDefault().NetWeight;
                // Quantity is held as a decimal so it can be reduced package by package further
                // down.
                decimal quantity = multipleItemShipment.FirstOrDefault().Quantity;

                // If the multiplication is smaller than or equal to the maximum weight, then one package is sufficient
                if ((weight * quantity) <= singleItemPackageWeight)
                {
                    // The whole line fits under the single item limit, so it ships as one package
                    // at weight times quantity.
                    PackageList.Add(CreatePackageItem(weight * quantity));
                }
                else
                {
                    // Check if the weight is greater that half the maximum package weight, then add each item to a package
                    if (weight > singleItemPackageWeight / 2)
                    {
                        for (int i = 0; i < quantity; i++)
                        {
                            PackageList.Add(CreatePackageItem(weight));
                        }
                    }
                    else
                    {
                        // Divide the quantity by the whole items that fit in one package and then round up since the decimal point has to be removed to get the number
                        int numPackages = Convert.ToInt32(Math.Ceiling(quantity / Math.Truncate(singleItemPackageWeight / weight)));

                        // Go through the number of packages that are required to get the value
                        for (int i = 0; i < numPackages; i++)
                        {
                            // Get the maximum number of items per package
                            int maxNumOfItemsPerPackage = Convert.ToInt32(Math.Truncate(singleItemPackageWeight / weight));

                            // Get the quantity of products per package
                            if (quantity > maxNumOfItemsPerPackage)
                            {
                                // A full package holds maxNumOfItemsPerPackage units, and those
                                // units are taken off the remaining quantity.
                                decimal QuatityDividedByWeightInLBS = maxNumOfItemsPerPackage * weight;
                                PackageList.Add(CreatePackageItem(QuatityDividedByWeightInLBS));
                                quantity = quantity - maxNumOfItemsPerPackage;
                            }
                            else
                            {
                                // The last package carries whatever quantity is left.
                                decimal QuatityDividedByWeightInLBS = quantity * weight;
                                PackageList.Add(CreatePackageItem(QuatityDividedByWeightInLBS));
                            }
                        }
                    }
                }
            }
            else if (multipleItemShipment.Count() > 1)
            {
                // The following code calculates the package based on multiple items (SMA shipments). it calculates how many packages are required
                // by comparing the sum of individual weights of all items multiplied by the respective quantity against the maximum weight per package

                // Calculate the weights of the entire order
                decimal TotalOrderNetWeight = multipleItemShipment.Sum(x => x.NetWeight * x.Quantity);

                // If the total weight is less than or equal to the maximum allowed weight then only one package is required
                if (TotalOrderNetWeight <= multipleItemPackageWeight)
                {
                    // The multiple item limit applies here, while the single line branch above
                    // uses the single item limit.
                    PackageList.Add(CreatePackageItem(TotalOrderNetWeight));
                }
                else
                {
                    // Create a list of weights for each item ordered
                    List<decimal> nols = new List<decimal>();

                    // For each item ordered, create multiple iterations of that item based on quantity
                    foreach (ShoppingCart item in multipleItemShipment)
                    {
                        for (int i = 0; i < item.Quantity; i++)
                        {
                            nols.Add(item.NetWeight);
                        }
                    }

                    // If the some items in the iteration are larger than the allowed limit, keep them aside in a list
                    List<decimal> weightGreateThanLimit = new List<decimal>();
                    // A single unit at or above the limit cannot share a package. Each such unit
                    // is kept aside and becomes its own package at its own weight.
                    foreach (decimal weight in nols.Where(x => x >= multipleItemPackageWeight))
                    {
                        weightGreateThanLimit.Add(weight);
                    }

                    // Remove all items that are greater than the weight limit
                    nols = nols.Where(x => x < multipleItemPackageWeight).ToList();

                    // Go through each item in the iteration and calculate wether the addition of oits weight, for a given package, is less than
                    // the maximum weight, else, start a new package.
                    decimal packageWeight = new decimal();
                    while (nols.Count > 0)
                    {
                        for (int i = 0; i < nols.Count; i++)
                        {
                            // First-fit packing. Each pass of the while loop builds one package by
                            // walking the remaining weights and taking every one that still fits.
                            // For example, with a limit of 50 and weights 30, 30, 20, the first
                            // pass takes 30 and 20 (total 50) and the second pass takes the other
                            // 30.
                            if ((packageWeight + nols[i]) <= multipleItemPackageWeight)
                            {
                                packageWeight = packageWeight + nols[i];
                                nols.Remove(nols[i]);
                                i--;
                                if (packageWeight == multipleItemPackageWeight || nols.Count == 0)
                                {
                                    break;
                                }
                            }
                        }
                        // The finished package joins the over-limit list, so every package weight
                        // ends up in the same list. Every remaining weight is below the limit, so
                        // each pass takes at least one item and the loop ends.
                        weightGreateThanLimit.Add(packageWeight);
                        packageWeight = new decimal();
                    }

                    // Depending on the weight, create a package
                    foreach (decimal weight in weightGreateThanLimit)
                    {
                        PackageList.Add(CreatePackageItem(weight));
                    }
                }
            }
            return PackageList;
        }

        /// <summary>
        /// Every package goes out with the given net weight, no preset size and the customer's own
        /// packaging.
        /// </summary>
        internal PackageDetail CreatePackageItem(decimal netWeight)
        {
            PackageDetail PackageDetail = new PackageDetail
            {
                Weight = netWeight.ToString(),
                Size = TPackages.tpNone,
                PackagingType = TPackagingTypes.ptYourPackaging,
            };

            return PackageDetail;
        }
    }
}
