/*
 * Builds one fully populated Order from a multi-table DataSet fetched for a single order ID and
 * user, then optionally enriches its products with live price, unit-of-measure and stock data from
 * the P21 ERP service client. The DataSet is read by fixed table index, and several steps depend
 * on earlier ones: product rows from table 13 are read before table 5 so they can be matched
 * against the order's products, and category, discount and coupon condition tables attach to
 * arrays built by earlier tables. Site settings read at the start decide whether the ERP lookup
 * happens and which addresses get marked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using RenreBex.BO;
using Promotion = RenreBex.BO.Promotion;
using RenreBex.Common;
using RenreBex.DAL;
using RenreBex.BO.Promotion;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data;
using CommonServiceLocator;
namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// Returns a new Order whose sections are filled only for DataSet tables that pass
        /// Utility.ValidateDataTable; when table 0 fails that check the returned Order is the
        /// default-constructed one, still carrying whatever the later tables add.
        /// </summary>
        public Order GetOrderDetailsByID(int orderID, int userID)
        {
            Order objOrders = new Order();
            List<BO.Product> lstProducts = new List<BO.Product>();
           
            // The order ID goes to the data layer as serialized XML rather than as a plain
            // integer, together with the user ID.
            string serializedOrderXml = SerializeOrderIDToXml(orderID);
            bool isNabcofunctinality = false;
            bool isAppDotNetPriceOrderSearch = false;
            DataSet dsOrder = objManager.GetOrderDetailsByID(serializedOrderXml, userID);
            // The ERP client is created up front for every call, even when no product lookup
            // follows, and is closed by CloseOrAbort just before returning.
            P21PriceServiceReference.P21ERPServiceClient p21obj = new P21PriceServiceReference.P21ERPServiceClient();          
            var configXML = objCustomerBLL.ConfigurationGetSiteSettings();
            
            // Each of the three settings read here must exist in the site settings: FirstOrDefault
            // returns null for a missing name, and reading Value on it throws.
            string dealerIDValue = (from x in configXML
                                    where x.Name == "DealerName"
                                    select x).FirstOrDefault().Value;

            // This setting decides whether prices are read from the ERP result; flag is set from
            // the same setting below and gates the ERP call itself.
            isAppDotNetPriceOrderSearch = Utility.ToBool((from x in configXML
                                                          where x.Name == "IsP21PriceEnable"
                                                          select x).FirstOrDefault().Value);

            // This setting switches on the ERP stock and UOM enrichment of products and selects
            // the ShipAddress branch later; it is also copied onto the returned Order.
            isNabcofunctinality = Utility.ToBool((from x in configXML
                                                  where x.Name == "IsEnableLandavexFunctinality"
                                                  select x).FirstOrDefault().Value);
            bool flag = false;
            int ExsistinAddressId = 0;

            if (Utility.ToBool(isAppDotNetPriceOrderSearch))
            {
                flag = true;
            }

            // Only the first row of table 0 is used as the order header; any further rows are
            // ignored.
            if (Utility.ValidateDataTable(dsOrder.Tables[0]))
            {
                DataTable dt = dsOrder.Tables[0];

                CDataRow row = new CDataRow(dt.Rows[0]);
                objOrders = new Order(row);                
            }

            // The customer comes from the first row of table 1; Customer.DefaultLocation and
            // Customer.AccountNo are later passed to the ERP lookup, so this table must have rows
            // when that lookup runs.
            if (Utility.ValidateDataTable(dsOrder.Tables[1]))
            {
                BO.Customer.Detail objcustomer = null;

                DataTable dt = dsOrder.Tables[1];

                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                objcustomer = new BO.Customer.Detail(row);
                objOrders.Customer = objcustomer;

            }

            // Tables 2 and 3 supply every row as a Country or State entry, in table order, with no
            // filtering or de-duplication.
            if (Utility.ValidateDataTable(dsOrder.Tables[2]))
            {
                DataTable dt = dsOrder.Tables[2];

                int iCount = dt.Rows.Count;

                BO.Country[] arrCountry = new BO.Country[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrCountry[i] = new BO.Country(row);
                }
                objOrders.Country = arrCountry;
            }

            if (Utility.ValidateDataTable(dsOrder.Tables[3]))
            {
                DataTable dt = dsOrder.Tables[3];

                int iCount = dt.Rows.Count;

                BO.State[] arrstate = new BO.State[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrstate[i] = new BO.State(row);
                }
                objOrders.State = arrstate;
            }



            // Table 4 holds the addresses used by this order. In the loop below a later row
            // overwrites an earlier one, so the last billing row becomes Address and the last
            // shipping row becomes ShippingAddress.
            if (Utility.ValidateDataTable(dsOrder.Tables[4]))
            {
                DataTable dt = dsOrder.Tables[4];

                int iCount = dt.Rows.Count;

                BO.Address[] arrShippingAddress = new BO.Address[iCount];
                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrShippingAddress[i] = new BO.Address(row);

                }

                for (int i = 0; i < arrShippingAddress.Length; i++)
                {
                    if (arrShippingAddress[i].IsBilling)
                    {
                        objOrders.Address = arrShippingAddress[i];

                    }
                    // A row flagged as both billing and shipping fills both Address and
                    // ShippingAddress and sets IsBillOrShip.
                    if (arrShippingAddress[i].IsShipping && arrShippingAddress[i].IsBilling)
                    {
                        objOrders.IsBillOrShip = true;
                        objOrders.ShippingAddress = arrShippingAddress[i];

                    }
                    if (arrShippingAddress[i].IsShipping && !arrShippingAddress[i].IsBilling)
                    {
                        objOrders.ShippingAddress = arrShippingAddress[i];
                    }
                }
                // Reading ShippingAddress.ID here depends on table 4 having supplied a shipping
                // row.
                ExsistinAddressId = objOrders.ShippingAddress.ID;

            }

            //Get Products
            BO.Product[] arrProducts = null;
            // Table 13 is read before table 5 because the table 5 block matches its products
            // against this array.
            if (Utility.ValidateDataTable(dsOrder.Tables[13]))
            {
                List<BO.Product> objList = new List<BO.Product>();
                DataTable dt = dsOrder.Tables[13];

                int iCount = dt.Rows.Count;

                BO.Product[] arrdbProduct = new BO.Product[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrdbProduct[i] = new BO.Product(row);
                    arrdbProduct[i].LocationQuantity = new Location(row);
                }

                // Rows are grouped by product ID and only the first row of each group is kept; for
                // rows with IDs 5, 5, 7 the result holds two products, the first ID 5 row and the
                // ID 7 row, and the LocationQuantity built from the second ID 5 row is dropped.
                List<IGrouping<int?, BO.Product>> result = arrdbProduct.GroupBy(x => (int?)x.ID).ToList();
                foreach (var items in result)
                {
                    objList.Add(items.Select(item => item).FirstOrDefault());
                }


                arrProducts = objList.ToArray();

            }
            // Get product Attributes

            if (Utility.ValidateDataTable(dsOrder.Tables[5]))
            {
                // Table 5 becomes the order's product list: one row per product attribute,
                // de-duplicated by product ID in the same first-row-wins way as table 13.
                DataTable dt = dsOrder.Tables[5];

                int iCount = dt.Rows.Count;

                BO.Product[] arrCustomProducts = new BO.Product[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrCustomProducts[i] = new BO.Product(row);
                    arrCustomProducts[i].ProductAttribute = new ProductAttribute(row);
                }

                List<IGrouping<int?, BO.Product>> result = arrCustomProducts.GroupBy(x => (int?)x.ID).ToList();
                foreach (var items in result)
                {
                    // Both branches add the same first row of the group, so the setting has no
                    // effect on this list.
                    if (isNabcofunctinality)
                    {
                        lstProducts.Add(items.Select(item => item).FirstOrDefault());
                    }
                    else
                    {
                        lstProducts.Add(items.Select(item => item).FirstOrDefault());
                    }
                }
                // ToArray copies references, so changes made later through objOrders.Products act
                // on the same Product objects held in lstProducts.
                objOrders.Products = lstProducts.ToArray();

                if (objOrders.Products != null)
                {
                    foreach (var item in objOrders.Products)
                    {
                        if (item.ProductAttributes != null)
                        {
                            // Description is chosen per product: a non-empty Short_Description
                            // wins; otherwise a non-empty Description is used; otherwise the
                            // existing Description stays. With Short_Description empty and
                            // Description "Steel bolt", the first block falls through to its
                            // else-if and sets "Steel bolt".
                            if (item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                                {
                                    item.Description = item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                                }
                                else if (item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        item.Description = item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                            }
                            // Covers products that have no Short_Description attribute at all,
                            // which the block above skips entirely.
                            if (item.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                            {
                                if (item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        item.Description = item.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                            }
                        }
                    }
                }

                // ERP enrichment runs only when the feature setting is on and table 13 produced
                // products; each table 13 product is paired with the order product of the same ID,
                // and table 13 products with no match are skipped.
                if (isNabcofunctinality)
                {
                    if (arrProducts != null)
                    {
                        decimal Price = 0.00M;
                        foreach (BO.Product product in arrProducts)
                        {
                            var item2 = objOrders.Products.Where(x => x.ID == product.ID).FirstOrDefault();
                            if (item2 != null)
                            {
                                // The item number is taken from the order product because it is
                                // the key sent to the ERP lookup on the next call.
                                product.ItemNo = item2.ItemNo;
                                item2.ProductAttributes = item2.ProductAttributes;
                                if (flag == true)
                                {

                                    // The call is made once per matched product, so an order with
                                    // ten products makes ten ERP requests; the location and
                                    // account come from the customer read from table 1.
                                    var productDetail = p21obj.Get_Product_Detail(product.ItemNo, "", objOrders.Customer.DefaultLocation, objOrders.Customer.AccountNo, dealerIDValue, "", "1", "PUQ", null, null);
                                    // A null errorMessage is the only success test; the first
                                    // entry of resultobj is then read without a check, so a
                                    // successful reply must carry at least one result.
                                    if (productDetail.errorMessage == null)
                                    {
                                        if (isAppDotNetPriceOrderSearch)
                                        {
                                            Price = productDetail.resultobj.FirstOrDefault().price;
                                            item2.Price = Price;
                                        }
                                        List<UOM> uomList = new List<UOM>();
                                        // Every UOM entry of the first result becomes a UOM with
                                        // its name and unit size, replacing any UOMs already on
                                        // the product.
                                        for (int i = 0; i < productDetail.resultobj.FirstOrDefault().UOM.Count(); i++)
                                        {
                                            UOM uomproduct = new UOM();
                                            uomproduct.Name = productDetail.resultobj.FirstOrDefault().UOM[i].uom;
                                            uomproduct.Quatity = productDetail.resultobj.FirstOrDefault().UOM[i].unit_size;
                                            uomList.Add(uomproduct);
                                        }
                                        item2.UOMs = uomList;


                                    }
                                    // Stock by location is built only from ERP quantity entries
                                    // whose qty is non-zero; for entries qty 0 at location 3 and
                                    // qty 12 at location 5, only location 5 is kept, with
                                    // AvailableQty 12.
                                    if (Utility.ToBool(isNabcofunctinality) && productDetail.errorMessage == null)
                                    {
                                        List<Location> arrLocations = new List<Location>();
                                        for (int i = 0; i < productDetail.resultobj.FirstOrDefault().qty.Count(); i++)
                                        {
                                            if (productDetail.resultobj.FirstOrDefault().qty[i].qty != 0)
                                            {
                                                Location objLocation = new Location();
                                                Location objLocationx = product.lstLocationQuantities.Where(x => x.ID == productDetail.resultobj.FirstOrDefault().qty[i].location_id).FirstOrDefault();
                                                objLocation.ID = productDetail.resultobj.FirstOrDefault().qty[i].location_id;
                                                objLocation.AvailableQty = productDetail.resultobj.FirstOrDefault().qty[i].qty;
                                                // When the table 13 product already lists this
                                                // location, its Quantity is carried over; otherwise
                                                // Quantity keeps the new Location's default.
                                                if (product.lstLocationQuantities.Where(x => x.ID == productDetail.resultobj.FirstOrDefault().qty[i].location_id).FirstOrDefault() != null)
                                                {
                                                    objLocation.Quantity = objLocationx.Quantity;
                                                }
                                                arrLocations.Add(objLocation);
                                            }
                                        }

                                        // The collected locations pass through GetStoreLocations
                                        // before being stored on the order product.
                                        item2.LocationQuatities = GetStoreLocations(arrLocations);
                                    }
                                }
                            }
                        }
                    }
                }
                // Reassigning from lstProducts gives a new array over the same Product objects, so
                // the ERP changes made through item2 are kept.
                objOrders.Products = lstProducts.ToArray();
            }


            // Each category row is added to the lstCategory of every order product with the same
            // ID, creating the list on first use. This needs objOrders.Products, which only the
            // table 5 block sets.
            if (Utility.ValidateDataTable(dsOrder.Tables[10]))
            {
                lstProducts = new List<BO.Product>();
                DataTable dt = dsOrder.Tables[10];

                int iCount = dt.Rows.Count;

                BO.Product[] arrCatrgory = new BO.Product[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrCatrgory[i] = new BO.Product(row);
                    arrCatrgory[i].Category = new BO.Category(row);
                    // The inner scan makes this step rows times products; a product with three
                    // category rows ends up with three categories.
                    for (int j = 0; j < objOrders.Products.Length; j++)
                    {
                        if (objOrders.Products[j].ID == arrCatrgory[i].ID)
                        {
                            if (objOrders.Products[j].lstCategory == null)
                            {
                                objOrders.Products[j].lstCategory = new List<BO.Category>();
                            }
                            objOrders.Products[j].lstCategory.Add(arrCatrgory[i].Category);
                        }
                    }
                }


            }

            // Table 6 gives the order's discounts, each with its customer group, de-duplicated by
            // discount ID with the first row kept.
            if (Utility.ValidateDataTable(dsOrder.Tables[6]))
            {
                Promotion.Information[] arrDiscounts = null;
                DataTable dt = dsOrder.Tables[6];

                int iCount = dt.Rows.Count;

                arrDiscounts = new Promotion.Information[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrDiscounts[i] = new Promotion.Information(row);
                    arrDiscounts[i].CustomerGroup = new Groups(row);
                }

                List<Promotion.Information> lstdiscounts = new List<Promotion.Information>();

                IEnumerable<IGrouping<int?, Promotion.Information>> result = arrDiscounts.GroupBy(x => (int?)x.ID);

                foreach (var items in result)
                {
                    lstdiscounts.Add(items.Select(item => item).FirstOrDefault());
                }

                arrDiscounts = lstdiscounts.ToArray();
                objOrders.Discounts = arrDiscounts;

            }

            // Each condition row is attached to the discount of the same ID; this needs
            // objOrders.Discounts, which table 6 sets, and rows whose ID matches no discount are
            // dropped.
            if (Utility.ValidateDataTable(dsOrder.Tables[7]))
            {
                Promotion.Information[] arrDiscountCondition = null;
                DataTable dt = dsOrder.Tables[7];

                int iCount = dt.Rows.Count;

                arrDiscountCondition = new Promotion.Information[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrDiscountCondition[i] = new Promotion.Information(row);
                    arrDiscountCondition[i].Condition = new Promotion.Condition(row);

                    for (int j = 0; j < objOrders.Discounts.Length;j++)
                    {
                        if (objOrders.Discounts[j].ID == arrDiscountCondition[i].ID)
                        {
                            if (objOrders.Discounts[j].lstConditions == null)
                            {
                                objOrders.Discounts[j].lstConditions = new List<Promotion.Condition>();
                            }
                            objOrders.Discounts[j].lstConditions.Add(arrDiscountCondition[i].Condition);
                        }

                    }

                }

            }

            // Tables 8 and 9 mirror tables 6 and 7 for coupons: table 8 builds Coupon
            // de-duplicated by ID, and table 9 attaches conditions to it by ID.
            if (Utility.ValidateDataTable(dsOrder.Tables[8]))
            {
                Promotion.Information[] arrDiscounts = null;
                DataTable dt = dsOrder.Tables[8];

                int iCount = dt.Rows.Count;

                arrDiscounts = new Promotion.Information[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrDiscounts[i] = new Promotion.Information(row);
                    arrDiscounts[i].CustomerGroup = new Groups(row);
                }

                List<Promotion.Information> lstdiscounts = new List<Promotion.Information>();

                IEnumerable<IGrouping<int?, Promotion.Information>> result = arrDiscounts.GroupBy(x => (int?)x.ID);

                foreach (var items in result)
                {
                    lstdiscounts.Add(items.Select(item => item).FirstOrDefault());
                }

                arrDiscounts = lstdiscounts.ToArray();
                objOrders.Coupon = arrDiscounts;

            }

            if (Utility.ValidateDataTable(dsOrder.Tables[9]))
            {
                Promotion.Information[] arrDiscountCondition = null;
                DataTable dt = dsOrder.Tables[9];

                int iCount = dt.Rows.Count;

                arrDiscountCondition = new Promotion.Information[iCount];
                CDataRow row = null;
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrDiscountCondition[i] = new Promotion.Information(row);
                    arrDiscountCondition[i].Condition = new Promotion.Condition(row);

                    for (int j = 0; j < objOrders.Coupon.Length; j++)
                    {
                        if (objOrders.Coupon[j].ID == arrDiscountCondition[i].ID)
                        {
                            if (objOrders.Coupon[j].lstConditions == null)
                            {
                                objOrders.Coupon[j].lstConditions = new List<Promotion.Condition>();
                            }
                            objOrders.Coupon[j].lstConditions.Add(arrDiscountCondition[i].Condition);
                        }

                    }

                }

            }

            // Table 11 maps each applied coupon's ID to its coupon code.
            if (Utility.ValidateDataTable(dsOrder.Tables[11]))
            {
                Dictionary<int, string> lstapplydCoupon = new Dictionary<int, string>();
                DataTable dt = dsOrder.Tables[11];

                int iCount = dt.Rows.Count;
                CDataRow row = null;
                Promotion.Information[] arrDiscounts = new Promotion.Information[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrDiscounts[i] = new Promotion.Information(row);

                    // Dictionary.Add throws on a repeated key, so table 11 must not hold two rows
                    // with the same ID.
                    lstapplydCoupon.Add(arrDiscounts[i].ID, arrDiscounts[i].CouponCode);

                }

                objOrders.AppliedCoupons = lstapplydCoupon;

            }

            // Table 12 holds the addresses offered for the order; the loop marks with
            // IsOrderedAddress = 1 those whose ID matches the order's billing or shipping address
            // from table 4.
            if (Utility.ValidateDataTable(dsOrder.Tables[12]))
            {
                DataTable dt = dsOrder.Tables[12];
                int iCount = dt.Rows.Count;

                BO.Address[] arrAddresses = new BO.Address[iCount];
                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                for (int i = 0; i < iCount; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    arrAddresses[i] = new BO.Address(row);

                }

                for (int i = 0; i < arrAddresses.Length; i++)
                {
                    // Addresses is rebuilt on every pass with the same billing filter; the marking
                    // survives because Where and ToArray keep the same Address objects. For rows A
                    // (billing) and B (shipping) the result is Addresses = [A] and ShipAddress =
                    // [B].
                    objOrders.Addresses = arrAddresses.Where(x => x.IsBilling == true).ToArray();
                    if (objOrders.Address != null)
                    {
                        foreach (var item in objOrders.Addresses)
                        {
                            if (item.ID == objOrders.Address.ID)
                            {
                                item.IsOrderedAddress = 1;
                            }
                        }
                    }

                    // ShipAddress is set only when at least one row is a shipping address; it then
                    // holds every shipping row, and the one whose ID equals ShippingAddress.ID is
                    // marked.
                    if (arrAddresses[i].IsShipping && arrAddresses[i].IsBilling)
                    {
                        objOrders.IsBillOrShip = true;
                        objOrders.ShipAddress = arrAddresses.Where(x => x.IsShipping == true).ToArray();
                        if (objOrders.ShipAddress != null)
                        {
                            foreach (var item in objOrders.ShipAddress)
                            {
                                if (item.ID == objOrders.ShippingAddress.ID)
                                {
                                    item.IsOrderedAddress = 1;
                                }
                            }
                        }
                    }
                    // Both branches build ShipAddress the same way, so the setting does not change
                    // the result here.
                    if (arrAddresses[i].IsShipping && !arrAddresses[i].IsBilling)
                    {
                        if (isNabcofunctinality)
                        {
                            objOrders.ShipAddress = arrAddresses.Where(x => x.IsShipping == true).ToArray();                           
                        }
                        else
                        {
                            objOrders.ShipAddress = arrAddresses.Where(x => x.IsShipping == true).ToArray();
                        }
                        if (objOrders.ShipAddress != null)
                        {
                            foreach (var item in objOrders.ShipAddress)
                            {
                                if (item.ID == objOrders.ShippingAddress.ID)
                                {
                                    item.IsOrderedAddress = 1;
                                }
                            }
                        }
                    }
                }
            }
            // The feature setting is copied onto the Order so callers can see which path built it.
            objOrders.IsNabcofunctinality = isNabcofunctinality;
            // Closing the ERP client here ends its use for this call, whether or not any lookup
            // ran.
            p21obj.CloseOrAbort();
            return objOrders;

        }

    }
}
