/*
 * Builds a Quote for one quote ID and user from a three-table DataSet: product rows that also
 * carry the quote header, a customer row, and per-location quantity rows. Site settings read at
 * the start decide whether stock is merged per location and whether the P21 ERP service is asked
 * for live price, units and stock. Products arrive as one row per attribute and are folded by ID,
 * then each takes its description from its attributes. ConfigurationGetSiteSettings turns the
 * settings table into an array of SiteSetting objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO;
using RenreBex.DAL;
using System.Data;
using RenreBex.Common;

namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// Returns a Quote that is still filled from whatever tables validate. Its products are
        /// grouped and described, and when the settings allow, they also carry live ERP price,
        /// units of measure and per-location stock.
        /// </summary>
        public Quote GetQuoteDetailsbyID(int QuoteId, int UserId, string filter)
        {
            Quote objQuote = new Quote();
            BO.Product[] lstProducts = null;
            bool IsNabcofunctinality = false;//New in 6.1
            Boolean IsrealtimePriceEnable = false;//new in 6.1
            // One service client serves every product call in the loop below and is closed just
            // before the method returns.
            P21PriceServiceReference.P21ERPServiceClient itemsClient = new P21PriceServiceReference.P21ERPServiceClient();
            SiteSetting[] settings = objCustomerBLL.ConfigurationGetSiteSettings();
            // Each of these three settings must exist by name, since FirstOrDefault returns null
            // for a missing name and reading Value on it throws.
            string P21DealerName = settings.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            IsrealtimePriceEnable = Utility.ToBool(settings.Where(x => x.Name == "IsP21PriceEnable").FirstOrDefault().Value);
            IsNabcofunctinality = Utility.ToBool(settings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            // EnableNewCall ends up equal to IsrealtimePriceEnable, so live service calls happen
            // only when real-time pricing is switched on.
            bool EnableNewCall = false;
            if (Utility.ToBool(IsrealtimePriceEnable))
            {
                EnableNewCall = true;
            }
            objQuote.IsNabcofunctinality = IsNabcofunctinality;
            // Table 0 holds product rows, table 1 the customer and table 2 location quantities;
            // the blocks below read them by these fixed positions.
            DataSet ObjDataSet = objManager.GetQuoteDetailsbyID(QuoteId, UserId, filter);
            BO.Product[] lstLocationQty = null;//new in 6.1
            if (Utility.ValidateDataSet(ObjDataSet))
            {
                #region Get Products(Cart)
                DataTable objTable1 = ObjDataSet.Tables[0];
                int iCount1 = objTable1.Rows.Count;
                CDataRow objRow1 = null;
                // The first product row also carries the quote header fields, so the Quote is
                // rebuilt from it, replacing the object created at the top.
                objRow1 = new CDataRow(objTable1.Rows[0]);
                objQuote = new Quote(objRow1);
                CDataRow objProductRow = null;
                lstProducts = new BO.Product[iCount1];
                for (int iRow1 = 0; iRow1 < iCount1; iRow1++)
                {
                    objProductRow = new CDataRow(objTable1.Rows[iRow1]);
                    lstProducts[iRow1] = new BO.Product(objProductRow);

                }
                List<BO.Product> lstProd = new List<BO.Product>();
                // Table 0 repeats a product once per attribute, so rows are grouped by ID. For
                // example, rows for ID 5 with attributes A and B and ID 7 with C give two
                // products, where product 5 holds attributes A and B.
                var productGroup = lstProducts.GroupBy(x => new { x.ID }).ToList();
                foreach (var items in productGroup)
                {
                    // Scalar fields come from the first row of each group, and ProductAttributes
                    // gathers the attribute of every row in the group, in row order.
                    lstProd.Add(items.Select(x => new BO.Product
                    {
                        ID = x.ID,
                        ItemNo = x.ItemNo,
                        Description = x.Description,
                        Price = x.Price,
                        CustomPrice = x.CustomPrice,
                        SubTotal = x.SubTotal,
                        GrandTotal = x.GrandTotal,
                        SpecialNotes = x.SpecialNotes,
                        Quantity = x.Quantity,
                        UOM = x.UOM,
                        IsOrderCreated = x.IsOrderCreated,
                        ProductAttributes = items.Select(y => y.ProductAttribute).ToList()
                    }).FirstOrDefault());

                }


                objQuote.Products = lstProd.ToArray();
                #endregion
            }
            #region Get Customer Details

            // Only the first row of table 1 is used as the quote's customer; later steps read its
            // DefaultLocation and AccountNo for the service call.
            if (Utility.ValidateDataTable(ObjDataSet.Tables[1]))
            {
                BO.Customer.Detail objCustomer = null;
                DataTable objTable2 = ObjDataSet.Tables[1];
                CDataRow objRow2 = null;
                objRow2 = new CDataRow(objTable2.Rows[0]);
                objCustomer = new BO.Customer.Detail(objRow2);
                objQuote.Customer = objCustomer;
            }
            #endregion
            #region //new in 6.1 RenreBex.BLL.Orders.GetQuoteDetailsbyID
            // Table 2 has one row per product and location. Each row yields a product with a
            // single Location, and grouping by ID collects all of a product's locations into
            // lstLocationQuantities.
            if (Utility.ValidateDataTable(ObjDataSet.Tables[2]))
            {
                List<BO.Product> NewProductList = new List<BO.Product>();
                DataTable objTable2 = ObjDataSet.Tables[2];
                int iCount2 = objTable2.Rows.Count;
                BO.Product[] lstLocationRows = new BO.Product[iCount2];
                CDataRow objcdr = null;
                for (int iRow2 = 0; iRow2 < iCount2; iRow2++)
                {
                    objcdr = new CDataRow(objTable2.Rows[iRow2]);
                    lstLocationRows[iRow2] = new BO.Product(objcdr);
                    lstLocationRows[iRow2].LocationQuantity = new Location(objcdr);
                }
                var lstFinal = lstLocationRows.GroupBy(x => new { x.ID }).ToList();
                foreach (var items in lstFinal)
                {
                    NewProductList.Add(items.Select(x => new BO.Product
                    {
                        ID = x.ID,
                        ItemNo = x.ItemNo,
                        lstLocationQuantities = items.Select(y => y.LocationQuantity).ToList()
                    }).FirstOrDefault());
                }
                // lstLocationQty stays null when table 2 has no valid rows, which skips the whole
                // quantity step below.
                lstLocationQty = NewProductList.ToArray();
            }
            #endregion

            // A non-empty Short_Description attribute is preferred. Otherwise a non-empty
            // Description attribute is used, and if neither applies the Description read from the
            // row stays.
            if (objQuote.Products != null)
                foreach (BO.Product pr in objQuote.Products)
                {
                    if (pr.ProductAttributes != null)
                    {
                        if (pr.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                        {
                            if (!string.IsNullOrEmpty(pr.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                            {
                                pr.Description = pr.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                            }
                            else if (pr.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(pr.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    pr.Description = pr.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }
                        }
                        else
                        {
                            if (pr.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(pr.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    pr.Description = pr.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }
                        }
                    }
                }




            #region Get Product quantities
            // Only products present both in the location rows and in the quote's products are
            // enriched; a location-row ID with no matching quote product is skipped.
            if (IsNabcofunctinality && lstLocationQty != null)
            {
                decimal ListPrices = 0.00m;
                foreach (BO.Product item in lstLocationQty)
                {
                    BO.Product p = objQuote.Products.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (p != null)
                    {
                        // The item number from the quote product is copied onto the location entry
                        // because the service call below looks the product up by it.
                        item.ItemNo = p.ItemNo;
                        p.ProductAttributes = p.ProductAttributes;
                        if (EnableNewCall)
                        {

                            // The call passes the customer's default location, account number and
                            // the DealerName setting, plus fixed arguments "1" and "PUQ".
                            var result = itemsClient.Get_Product_Detail(item.ItemNo, "", objQuote.Customer.DefaultLocation, objQuote.Customer.AccountNo, P21DealerName, "", "1", "PUQ", null, null);

                            // A non-null errorMessage leaves this product's price, units and
                            // locations exactly as read from the DataSet.
                            if (result.errorMessage == null)
                            {
                                if (IsrealtimePriceEnable)//Changed in 6.1
                                {
                                    // The price is taken from the first result object; ListPrices
                                    // is shared across the loop and is overwritten for each
                                    // product.
                                    ListPrices = result.resultobj.FirstOrDefault().price;//changed in 6.1
                                    // The live price is written to the product in
                                    // objQuote.Products.
                                    p.Price = ListPrices;
                                }

                                #region  get uom
                                // Every unit returned for the first result becomes a UOM holding
                                // its name and unit size, replacing the product's UOMs.
                                List<UOM> lstUom = new List<UOM>();
                                for (int uomcount = 0; uomcount < result.resultobj.FirstOrDefault().UOM.Count(); uomcount++)
                                {
                                    UOM u = new UOM();
                                    u.Name = result.resultobj.FirstOrDefault().UOM[uomcount].uom;
                                    u.Quatity = result.resultobj.FirstOrDefault().UOM[uomcount].unit_size;
                                    lstUom.Add(u);
                                }
                                p.UOMs = lstUom;
                                #endregion
                                if (Utility.ToBool(IsNabcofunctinality) && result.errorMessage == null)
                                {
                                    List<Location> lstlocations = new List<Location>();
                                    for (int i = 0; i < result.resultobj.FirstOrDefault().qty.Count(); i++)
                                    {
                                        // Locations reporting zero stock are dropped, even if the
                                        // quote stored a quantity for them in table 2.
                                        if (result.resultobj.FirstOrDefault().qty[i].qty != 0)
                                        {
                                            Location loc = new Location();
                                            // The quantity stored in table 2 is carried over by
                                            // matching location ID. Where no stored row matches,
                                            // the location keeps only its available quantity and
                                            // Quantity stays at its default.
                                            var olocation = item.lstLocationQuantities.Where(x => x.ID == result.resultobj.FirstOrDefault().qty[i].location_id).FirstOrDefault();
                                            loc.ID = result.resultobj.FirstOrDefault().qty[i].location_id;
                                            loc.AvailableQty = result.resultobj.FirstOrDefault().qty[i].qty;
                                            if (item.lstLocationQuantities.Where(x => x.ID == result.resultobj.FirstOrDefault().qty[i].location_id).FirstOrDefault() != null)
                                            {
                                                loc.Quantity = olocation.Quantity;
                                            }
                                            lstlocations.Add(loc);
                                        }
                                    }
                                    // The built list is passed through GetStoreLocations before
                                    // being stored on the product.
                                    p.LocationQuatities = GetStoreLocations(lstlocations);

                                }
                            }
                        }
                    }
                }
            }
            #endregion


            // Set again because objQuote is replaced by the header-row constructor when table 0
            // validates, which discards the assignment made before the tables were read.
            objQuote.IsNabcofunctinality = IsNabcofunctinality;
            itemsClient.CloseOrAbort();
            return objQuote;
        }

        /// <summary>
        /// Reads every site setting from the data layer, one SiteSetting per row of the first
        /// table, in row order.
        /// </summary>
        public SiteSetting[] ConfigurationGetSiteSettings()
        {
            DAL.SiteSettings manager = new DAL.SiteSettings();
            SiteSetting[] lstSettings = null;
            DataSet ObjDataSet = manager.ConfigurationGetSiteSettings();
            if (Utility.ValidateDataSet(ObjDataSet))
            {
                DataTable objTable = ObjDataSet.Tables[0];
                int iCount = objTable.Rows.Count;
                lstSettings = new SiteSetting[iCount];
                for (int iRow = 0; iRow < iCount; iRow++)
                {
                    lstSettings[iRow] = new SiteSetting(new CDataRow(objTable.Rows[iRow]));
                }
            }
            // Returns null, not an empty array, when the DataSet fails validation, so callers that
            // filter the result must handle null.
            return lstSettings;
        }
    }
}
