/*
 * Fills in an order's product lines, customer, categories, states, countries, discounts and
 * shipped flags from the multi-table DataSet that objManager.ApplyDiscountForProducts returns for
 * the order's products serialized to XML. Site settings decide whether each matched product line
 * is priced through the P21 pricing client or from its own "price" attribute. They also decide
 * whether units of measure and per-location stock are taken from that client's reply. Table 8 is
 * read before table 0 because the pricing call reads the order's Customer, and table 4 is read
 * before table 5 because conditions are attached to the discounts it sets. The same order object
 * is mutated and returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RenreBex.BO;
using Promotion = RenreBex.BO.Promotion;
using RenreBex.Common;

namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// Returns the instance it receives after changing it in place; userID is used only for the
        /// discount query.
        /// </summary>
        private Order GetAddOrderProductDetailsByID(Order _objOrder, int userID)
        {
            // Holds one product per distinct ID from table 0, carrying that product's grouped
            // attributes, and is matched against the order lines by ID.
            List<BO.Product> newList = new List<BO.Product>();
            string xmlOrderProducts = SerializeOrderProductToXml(_objOrder);
            // The result is indexed directly at every position from 0 to 9, so it must hold at
            // least ten tables.
            var ds = objManager.ApplyDiscountForProducts(xmlOrderProducts, userID);
            bool isIncludeP21 = false;
            bool enableUom = false;
            // One client is created before the settings are read, shared by every order line, and
            // closed once at the end of the method.
            var pricing = new RenreBex.BLL.P21PriceServiceReference.P21ERPServiceClient();

            var sitesettings = objCustomerBLL.ConfigurationGetSiteSettings();
            // Each setting lookup dereferences FirstOrDefault() directly, so a setting name
            // missing from the list throws a NullReferenceException instead of falling back to a
            // default.
            isIncludeP21 = Utility.ToBool(sitesettings.Where(x => x.Name == "IsP21PriceEnable").FirstOrDefault().Value);
            string dealerName = sitesettings.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            enableUom = Utility.ToBool(sitesettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            bool canCallP21 = false;
            // canCallP21 ends up equal to isIncludeP21, so the pricing call and the use of its
            // price are switched by the same setting.
            if (Utility.ToBool(isIncludeP21))
            {
                canCallP21 = true;
            }
            // Only the first row of table 8 is read; it replaces the order's Customer, whose
            // DefaultLocation, AccountNo and NDTransferLocation are read by the pricing code
            // below.
            if (Utility.ValidateDataTable(ds.Tables[8]))
            {
                RenreBex.BO.Customer.Detail objCustomerDetails = null;
                DataTable dt = ds.Tables[8];
                CDataRow dr = null;
                dr = new CDataRow(dt.Rows[0]);
                objCustomerDetails = new RenreBex.BO.Customer.Detail(dr);
                _objOrder.Customer = objCustomerDetails;
            }

            // Table 0 can hold several rows per product, one per attribute, and each row is turned
            // into a product paired with that row's attribute.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                var dt = ds.Tables[0];
                int ccount = dt.Rows.Count;
                var item = new BO.Product[ccount];
                CDataRow dr = null;
                for (int i = 0; i < ccount; ++i)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    item[i] = new BO.Product(dr);
                    item[i].ProductAttribute = new ProductAttribute(dr);
                }
                // Grouping collapses attribute rows into one product per ID, e.g. rows (ID 5,
                // Color), (ID 5, Size), (ID 7, Color) give two products, and the first ID 5 object
                // receives a two-item attribute list.
                var lstGrouping = item.GroupBy(p => new { p.ID }).ToList();
                foreach (var p in lstGrouping)
                {
                    // First() and the FirstOrDefault() below both take the group's first element,
                    // so the attribute list is stored on the same object that is added to newList.
                    p.First().ProductAttributes = p.Select(a => a.ProductAttribute).ToList();
                    newList.Add(p.Select(a => a).FirstOrDefault());
                }
                decimal p21Price = 0.00m;

                // Order lines whose ID has no match in newList are left as they were.
                foreach (var item1 in _objOrder.Products)
                {
                    p21Price = 0.00m;
                    var obj = newList.Where(m => m.ID == item1.ID).FirstOrDefault();
                    if (obj != null)
                    {
                        item1.ItemNo = obj.ItemNo;
                        item1.ProductAttributes = obj.ProductAttributes;
                        if (canCallP21)
                        {
                            // A null errorMessage on the reply is treated as success; only the
                            // first entry of resultobj is read for the price.
                            var resPricing = pricing.Get_Product_Detail(item1.ItemNo, "", _objOrder.Customer.DefaultLocation, _objOrder.Customer.AccountNo, dealerName, "", "1","PUQ", null, null);
                            if (resPricing.errorMessage == null)
                            {
                                if (isIncludeP21)
                                {
                                    p21Price = resPricing.resultobj.FirstOrDefault().price;
                                    item1.Price = p21Price;
                                }
                            }
                            // Short_Description is preferred and Description is the fallback, e.g.
                            // an empty Short_Description with Description "Bolt" gives "Bolt";
                            // when neither has text, the line's Description is left unchanged.
                            if (obj.ProductAttributes != null)
                            {
                                if (obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                                    {
                                        item1.Description = obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                                    }
                                    else if (obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                    {
                                        if (!string.IsNullOrEmpty(obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                        {
                                            item1.Description = obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                        }
                                    }
                                }

                                // This block handles a missing Short_Description attribute, while
                                // the block above handles one that is present but empty.
                                if (obj.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                                {
                                    if (obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                    {
                                        if (!string.IsNullOrEmpty(obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                        {
                                            item1.Description = obj.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                        }
                                    }
                                }
                            }

                            // Units of measure and stock are loaded only when the setting is on
                            // and the pricing call reported no error, so a failed call leaves the
                            // line's UOMs and locations as they were.
                            if (Utility.ToBool(enableUom) && resPricing.errorMessage == null)
                            {
                                var lstUOM = new List<UOM>();
                                // Each unit of measure in the first result becomes one UOM, with
                                // its unit_size as the quantity.
                                for (int i = 0; i < resPricing.resultobj.FirstOrDefault().UOM.Count(); i++)
                                {
                                    UOM objUOM = new UOM();
                                    objUOM.Name = resPricing.resultobj.FirstOrDefault().UOM[i].uom;
                                    objUOM.Quatity = resPricing.resultobj.FirstOrDefault().UOM[i].unit_size;
                                    lstUOM.Add(objUOM);
                                }

                                item1.UOMs = lstUOM;

                                var lstLocations = new List<Location>();
                                // Only locations with a nonzero quantity are kept, and each one
                                // takes over the Quantity the line already had for the same
                                // location ID.
                                for (int i = 0; i < resPricing.resultobj.FirstOrDefault().qty.Count(); i++)
                                {
                                    if (resPricing.resultobj.FirstOrDefault().qty[i].qty != 0)
                                    {
                                        var objLoc = new Location();
                                        objLoc.ID = resPricing.resultobj.FirstOrDefault().qty[i].location_id;
                                        objLoc.AvailableQty = resPricing.resultobj.FirstOrDefault().qty[i].qty;

                                        if (item1.LocationQuatities != null)
                                        {
                                            if (item1.LocationQuatities.Where(l => l.ID == objLoc.ID).FirstOrDefault() != null)
                                            {
                                                objLoc.Quantity = item1.LocationQuatities.Where(l => l.ID == objLoc.ID).FirstOrDefault().Quantity;
                                            }
                                        }
                                        lstLocations.Add(objLoc);
                                    }

                                }

                                // MaxQuantity starts from the stock at the customer's
                                // DefaultLocation.
                                var lstLocations1 = lstLocations.Where(y => y.ID == _objOrder.Customer.DefaultLocation).FirstOrDefault();
                                if (lstLocations1 != null)
                                {
                                    item1.MaxQuantity = lstLocations1.AvailableQty;
                                }

                                // Stock at NDTransferLocation is added to it, e.g. default 10 and
                                // transfer 4 give 14, and transfer 4 alone gives 4; with neither
                                // location listed, MaxQuantity keeps its previous value.
                                var lstLocations2 = lstLocations.Where(y => y.ID == _objOrder.Customer.NDTransferLocation).FirstOrDefault();
                                if (lstLocations2 != null)
                                {
                                    item1.MaxQuantity = (lstLocations1 != null ? item1.MaxQuantity : 0) + lstLocations2.AvailableQty;
                                }

                                // The carried-over quantities above are read from the list as it
                                // was before this assignment replaces it.
                                item1.LocationQuatities = GetStoreLocations(lstLocations);

                                // When neither customer location yields stock, the stock of every
                                // listed location is summed instead, e.g. 3 and 5 give 8.
                                if (item1.MaxQuantity == 0 && item1.LocationQuatities.Count() != 0)
                                {
                                    foreach (var p in item1.LocationQuatities)
                                    {
                                        item1.MaxQuantity = item1.MaxQuantity + p.AvailableQty;
                                    }
                                }
                            }

                            // This overwrites the price set above with p21Price even when the
                            // service reported an error. p21Price is reset for each line, so
                            // a failed call leaves zero.
                            item1.Price = p21Price;
                            // A nonzero CustomPrice already on the line is kept; otherwise the
                            // priced value is used.
                            item1.CustomPrice = item1.CustomPrice != 0.00m ? item1.CustomPrice : p21Price;
                            // A zero quantity becomes 1, so a line priced at 12.50 with quantity 0
                            // gets quantity 1 and subtotal 12.50.
                            item1.Quantity = item1.Quantity != 0 ? item1.Quantity : 1;
                            item1.SubTotal = item1.Quantity * item1.CustomPrice; // Multiplying Quantity with a Customer Price to get the Subtotal
                        }
                        else
                        {
                            // Other Customers

                            item1.ProductAttributes = obj.ProductAttributes;
                            // Same quantity default as the P21 branch: zero becomes 1 before the
                            // subtotal is computed.
                            item1.Quantity = item1.Quantity != 0 ? item1.Quantity : 1;

                            // Getting Price from the Products Attribute
                            if (obj.ProductAttributes.Where(x => x.Name.ToLower() == "price").Count() != 0)
                            {
                                // Lines not priced by the ERP take their price from the "price"
                                // attribute, matched without regard to case. Without that
                                // attribute, p21Price stays zero.
                                p21Price = Utility.ToDecimal(obj.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) != 0.00m ? Utility.ToDecimal(obj.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) : 0.00m;
                            }
                            item1.Price = p21Price;
                            // As in the P21 branch, a nonzero CustomPrice wins and the subtotal is
                            // quantity times CustomPrice, e.g. 3 at 4.00 gives 12.00.
                            item1.CustomPrice = item1.CustomPrice != 0.00m ? item1.CustomPrice : p21Price;

                            item1.SubTotal = item1.Quantity * item1.CustomPrice;
                        }
                    }
                }
            }

            // Table 1 pairs product IDs with categories; every row whose ID matches an order line
            // appends its category to that line, so a product in two categories gets both.
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                newList = new List<BO.Product>();
                var dt = ds.Tables[1];
                int ccount = dt.Rows.Count;
                var item = new BO.Product[ccount];
                CDataRow dr = null;
                for (int i = 0; i < ccount; ++i)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    item[i] = new BO.Product(dr);
                    item[i].Category = new BO.Category(dr);
                    for (int j = 0; j < _objOrder.Products.Length; j++)
                    {
                        if (_objOrder.Products[j].ID == item[i].ID)
                        {
                            // The list is created on first use, so lines without category rows
                            // keep whatever lstCategory they had.
                            if (_objOrder.Products[j].lstCategory == null)
                            {
                                _objOrder.Products[j].lstCategory = new List<BO.Category>();
                            }

                            _objOrder.Products[j].lstCategory.Add(item[i].Category);
                        }
                    }
                }
            }

            // States and countries replace the order's arrays wholesale, one entry per row.
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dt = ds.Tables[2];
                int count = dt.Rows.Count;
                State[] item3 = new State[count];
                CDataRow dr = null;
                for (int i = 0; i < count; ++i)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    item3[i] = new State(dr);
                }
                _objOrder.State = item3;
            }
            if (Utility.ValidateDataTable(ds.Tables[3]))
            {
                DataTable dt = ds.Tables[3];
                int count = dt.Rows.Count;
                Country[] item = new Country[count];
                CDataRow dr = null;
                for (int i = 0; i < count; ++i)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    item[i] = new Country(dr);
                }
                _objOrder.Country = item;
            }
            // Table 4 can repeat a promotion once per customer group row; grouping by ID keeps
            // only the first row of each promotion, e.g. rows for promotion 9 with groups A and B
            // leave promotion 9 with group A.
            if (Utility.ValidateDataTable(ds.Tables[4]))
            {
                Promotion.Information[] promotionBO = null;
                var dt = ds.Tables[4];
                var count = dt.Rows.Count;
                promotionBO = new Promotion.Information[count];
                CDataRow dr = null;
                for (var i = 0; i < count; ++i)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    promotionBO[i] = new Promotion.Information(dr);
                    promotionBO[i].CustomerGroup = new Groups(dr);
                }
                var lstGrouping = new List<Promotion.Information>();
                var discountList = promotionBO.GroupBy(p => new { p.ID });

                foreach (var p in discountList)
                {
                    lstGrouping.Add(p.Select(a => a).FirstOrDefault());
                }
                promotionBO = lstGrouping.ToArray();
                _objOrder.Discounts = promotionBO;
            }

            // Conditions are attached by matching promotion ID against _objOrder.Discounts; when
            // table 4 was empty, Discounts keeps its prior value, which this loop dereferences.
            if (Utility.ValidateDataTable(ds.Tables[5]))
            {
                Promotion.Information[] temp = null;
                var dt = ds.Tables[5];
                var count = dt.Rows.Count;
                temp = new Promotion.Information[count];
                CDataRow dr = null;
                for (var i = 0; i < count; ++i)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    temp[i] = new Promotion.Information(dr);
                    temp[i].Condition = new Promotion.Condition(dr);
                    for (int j = 0; j < _objOrder.Discounts.Length; j++)
                    {
                        if (_objOrder.Discounts[j].ID == temp[i].ID)
                        {
                            if (_objOrder.Discounts[j].lstConditions == null)
                            {
                                _objOrder.Discounts[j].lstConditions = new List<Promotion.Condition>();
                            }

                            // Each matching condition row is appended, so a promotion with three
                            // condition rows ends up with three conditions.
                            _objOrder.Discounts[j].lstConditions.Add(temp[i].Condition);
                        }
                    }
                }
            }

            if (Utility.ValidateDataTable(ds.Tables[6]))
            {
                DataTable dt = ds.Tables[6];
            }

            if (Utility.ValidateDataTable(ds.Tables[7]))
            {
                DataTable dt = ds.Tables[7];
            }

            // Table 9 copies IsShipped onto order lines by ID; if several rows share an ID, the
            // last row read sets the flag.
            if (Utility.ValidateDataTable(ds.Tables[9]))
            {
                newList = new List<BO.Product>();
                var dt = ds.Tables[9];
                int ccount = dt.Rows.Count;
                var item = new BO.Product[ccount];
                CDataRow dr = null;
                for (int i = 0; i < ccount; ++i)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    item[i] = new BO.Product(dr);
                    item[i].Category = new BO.Category(dr);
                    for (int j = 0; j < _objOrder.Products.Length; j++)
                    {
                        if (_objOrder.Products[j].ID == item[i].ID)
                        {
                            _objOrder.Products[j].IsShipped = item[i].IsShipped;
                        }
                    }
                }
            }
            // Called after every table has been processed, because the pricing calls for all lines
            // share this one client.
            pricing.CloseOrAbort();
            return _objOrder;
        }
    }
}
