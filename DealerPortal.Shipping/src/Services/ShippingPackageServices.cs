/*
 * Turns shopping cart lines into the package list that a carrier rate request needs, with each
 * package's weight held as a string. CreateFreightPackage builds one freight package from the
 * whole cart, CreatePackage splits the weight into pound-and-ounce packages, and CreatePackageSMA
 * packs items by unit weight against per-package caps. CreateFreightPackage and CreatePackage
 * leave FreeShip lines out of the weight, while CreatePackageSMA counts every line.
 * CreatePackageSMA builds each of its packages through CreatePackageItem.
 */
using DealerPortal.Model.Datastructure.ShoppingCart;
using DealerPortal.Shipping.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using nsoftware.InShip;

namespace DealerPortal.Shipping.Services
{
    public class ShippingPackageServices : IShippingPackageServices
    {
        /// <summary>
        /// Sums NetWeight times Quantity over the lines that are not free-shipped and returns a
        /// single LTL package. The weight string is that decimal sum as written by ToString.
        /// </summary>
        public List<PackageDetail> CreateFreightPackage(List<ShoppingCart> cart)
        {
            #region Code with remove PICKUP
            var packageWeight = cart.Where(p => p.FreeShip == false).Sum(p => p.NetWeight * p.Quantity);
            #endregion

            // Any total under 151 is raised to 151. A cart weighing 80 is quoted as 151, and a
            // cart of only free-ship lines (sum 0) still yields one package of 151.
            if (packageWeight < 151)
            {
                packageWeight = 151;
            }

            return new List<PackageDetail>() {
                new PackageDetail(){Weight=packageWeight.ToString(),
                PackagingType = TPackagingTypes.ptLTL}
            };

        }

        [Obsolete("Please use CreateFreightPackage,CreatePackageSMA")]
        public List<PackageDetail> CreatePackage(List<ShoppingCart> cart, decimal maxPackageWeight)
        {
            #region Code with remove PICKUP
            // Quantity is counted here, so each line adds its NetWeight once per unit.
            var packageWeight = cart.Where(p => p.FreeShip == false).Sum(p => p.NetWeight * p.Quantity);
            #endregion
            // The weight is treated as ounces and split into pounds and leftover ounces.
            // The pounds are rounded down, so 40 gives 2 lbs and 8 oz, and 56 gives 3 lbs and
            // 8 oz.
            var allPackageWeight = Convert.ToInt32(Math.Floor(packageWeight / 16));
            // Convert.ToInt32 rounds the decimal remainder to the nearest whole ounce, and halves
            // go to the even number.
            var allPackageOzWeight = Convert.ToInt32(packageWeight - (allPackageWeight * (decimal)16.0));

            List<PackageDetail> packageDetial = new List<PackageDetail>();
            // maxPackageWeight is compared with whole pounds here, and the package count below
            // divides the raw ounce weight by it in ounces.
            if (maxPackageWeight >= allPackageWeight)
            {
                packageDetial.Add(new PackageDetail()
                {
                    Weight = allPackageWeight + " lbs " + allPackageOzWeight + " oz",
                    Size = TPackages.psNoPackage,
                });
            }
            else
            {
                // The total is spread evenly. With 102 oz and a maxPackageWeight of 2, the count
                // is ceil(102 / 32) = 4. The loop then gives 102 / 4 = 25 oz each with a remainder
                // of 2, so the first two packages get 26 oz (1 lbs 10 oz) and the last two get 25
                // oz (1 lbs 9 oz).
                var noOfPackage = Convert.ToInt32(Math.Ceiling(packageWeight / (maxPackageWeight * 16)));
                var totalOzWeight = allPackageWeight * 16 + allPackageOzWeight;
                for (int i = 0; i < noOfPackage; i++)
                {
                    // The first totalOzWeight % noOfPackage packages each take one extra ounce, so
                    // the package weights always add back up to totalOzWeight.
                    var packageOzWeight = totalOzWeight / noOfPackage + (i < totalOzWeight % noOfPackage ? 1 : 0);
                    packageDetial.Add(new PackageDetail()
                    {
                        Weight = packageOzWeight / 16 + " lbs " + packageOzWeight % 16 + " oz",
                        Size = TPackages.psNoPackage
                    });
                }
            }
            return packageDetial;
        }

        /// <summary>
        /// Packs lines against two caps: singleItemPackageWeight when exactly one line is not ship
        /// type "s", and multipleItemPackageWeight when several are. Ship type "s" lines (any case)
        /// go out as one package per unit, and if there are no other lines only those packages are
        /// returned. An empty cart gives an empty list.
        /// </summary>
        public List<PackageDetail> CreatePackageSMA(List<ShoppingCart> cart, decimal singleItemPackageWeight, decimal multipleItemPackageWeight)
        {
            List<PackageDetail> packageDetail = new List<PackageDetail>();

            var cbsItems = cart.Where(x => x.ShipType != null && x.ShipType.ToLower() == "s").ToList();
            var itemWPackage = cart.Where(x => x.ShipType == null || x.ShipType.ToLower() != "s").ToList();
            foreach (var item in cbsItems)
            {
                for (int i = 0; i < item.Quantity; i++)
                {
                    packageDetail.Add(CreatePackageItem(item.NetWeight));
                }
            }
            if (itemWPackage.Count() == 1)
            {
                var nw = itemWPackage.FirstOrDefault().NetWeight;
                decimal qty = itemWPackage.FirstOrDefault().Quantity;
                var total = nw * qty;

                // A single line falls into one of three cases. Everything may fit in one package.
                // If each unit weighs more than half the cap, no two units fit together, so each
                // unit gets its own package. Otherwise several units share each package.
                if (total <= singleItemPackageWeight)
                {
                    packageDetail.Add(CreatePackageItem(total));
                }
                else if (nw > singleItemPackageWeight / 2)
                {
                    for (int i = 0; i < qty; i++)
                    {
                        packageDetail.Add(CreatePackageItem(nw));
                    }
                }
                else
                {
                    // With a cap of 50, a unit weight of 11 and a quantity of 10, each package
                    // holds floor(50 / 11) = 4 units and nop = ceil(10 / 4) = 3. The loop below
                    // then yields packages of 44, 44 and 22.
                    var nop = Convert.ToInt32(Math.Ceiling(qty / Math.Floor(singleItemPackageWeight / nw))); ;
                    for (int i = 0; i < nop; i++)
                    {
                        // The quotient is rounded down, so iq never exceeds what will fit. For
                        // example, 50 / 12.5 = 4 gives 4, and 50 / 11 = 4.545 gives
                        // 4.
                        int iq = Convert.ToInt32(Math.Floor(singleItemPackageWeight / nw));
                        if (qty > iq)
                        {
                            decimal w = iq * nw;
                            packageDetail.Add(CreatePackageItem(w));
                            qty = qty - iq;
                        }
                        else
                        {
                            decimal w = qty * nw;
                            packageDetail.Add(CreatePackageItem(w));
                            qty = 0;
                        }
                    }

                }
            }
            else if (itemWPackage.Count() > 1)
            {
                var totalItemWeight = itemWPackage.Sum(x => x.NetWeight * x.Quantity);
                if (totalItemWeight <= multipleItemPackageWeight)
                {
                    packageDetail.Add(CreatePackageItem(totalItemWeight));
                }
                else
                {
                    // Expands every line into one entry per unit weight, so a line with quantity 3
                    // adds three entries.
                    List<decimal> itemList = new List<decimal>();
                    foreach (var item in itemWPackage)
                    {
                        for (int i = 0; i < item.Quantity; i++)
                        {
                            itemList.Add(item.NetWeight);
                        }
                    }

                    List<decimal> tempPackageDetail = new List<decimal>();

                    // A unit at or above the cap cannot share a package, so it gets one to itself.
                    foreach (var item in itemList.Where(x => x >= multipleItemPackageWeight))
                    {
                        tempPackageDetail.Add(item);
                    }
                    itemList = itemList.Where(x => x < multipleItemPackageWeight).ToList();
                    decimal itemWeight = 0;
                    // Each pass of the while loop fills one package first-fit. It walks the list,
                    // adds any unit that keeps the total within the cap and removes that unit. The
                    // pass ends early when the total hits the cap exactly or the list empties.
                    // Every remaining unit is below the cap, so each pass takes at least the first
                    // one and the loop ends. With a cap of 50 and units 30, 25, 20 and 10, the
                    // passes give 50 (30 + 20), then 25, then 10.
                    while (itemList.Count > 0)
                    {
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            if ((itemWeight + itemList[i]) > multipleItemPackageWeight)
                            {
                                continue;
                            }
                            else
                            {
                                itemWeight = itemWeight + itemList[i];
                                itemList.Remove(itemList[i]);
                                if(itemWeight== multipleItemPackageWeight || itemList.Count==0)
                                {
                                    break;
                                }
                            }
                        }
                        tempPackageDetail.Add(itemWeight);
                        itemWeight = 0;
                    }

                    // Oversized units come first in the result, followed by the packed groups in
                    // pass order.
                    foreach (var item in tempPackageDetail)
                    {
                        packageDetail.Add(CreatePackageItem(item));
                    }

                }
            }
            return packageDetail;
        }

        /// <summary>
        /// Wraps one weight in an LTL package with no preset size. The weight is written with
        /// decimal.ToString.
        /// </summary>
        internal PackageDetail CreatePackageItem(decimal netWeight)
        {
            return new PackageDetail()
            {
                Weight = netWeight.ToString(),
                Size = TPackages.psNoPackage,
                PackagingType = TPackagingTypes.ptLTL
            };
        }
    }
}
