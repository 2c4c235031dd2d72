/*
 * Builds the product lists shown when searching for items to add to a quote, both for a text or
 * type-filtered search and for a category-based advanced search. Each method loads a DataSet from
 * objManager and merges its product rows, which carry one attribute and one supplier each, into
 * one product per ID. When site settings enable P21 pricing, each item's price, units of measure
 * and per-location stock are fetched from the P21 ERP service. Site settings then pick the final
 * filter: with LANDAVEX enabled, items without stocked locations or with a zero price are removed;
 * otherwise items may be filtered on their price attribute.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RenreBex.Common;
using RenreBex.BO;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Data.OleDb;
using System.ComponentModel;
using Newtonsoft.Json;
using System.ServiceModel.Description;
using Amazon.S3.IO;
using CommonServiceLocator;
using System.ServiceModel;

namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// Get products filtered by selected categories of left search
        /// </summary>        
        /// <returns>Returns collection of products</returns>
        public BO.Product[] GetProductSearchForQuotes(string typename, string typeValue, string searchText, int QuoteId, int _userId,string filter,int customerid)
        {

            // The merged products are built in lstProducts and the returned list in lstProduct.
            // lstProduct stays null, and null is returned, when the DataSet fails
            // Utility.ValidateDataSet.
            BO.Product[] lstProducts = null;
            BO.Product[] lstProduct = null;
            BO.Customer.Detail objCustomerDetails = null;
            List<BO.Product> productCollection = new List<BO.Product>();
            // All search arguments go to objManager unchanged. The code here reads table 0 as
            // product rows and table 1 as customer details.
            DataSet dsProduct = objManager.GetProductSearchForQuotes(typename,typeValue,searchText,QuoteId,_userId,filter,customerid);
            bool IsEnabledLANDAVEXFunctionality = false;
            bool isP21PriceEnable = false;
            // The client is created before any branch and closed by CloseOrAbort at the end, so it
            // exists even when pricing is disabled.
            P21PriceServiceReference.P21ERPServiceClient proxyp21 = new P21PriceServiceReference.P21ERPServiceClient();
            #region LANDAVEX or P21 Price Enable check

            SiteSetting[] siteSetting = objCustomerBLL.ConfigurationGetSiteSettings();
            // Each of the three settings must be present, because Value is read directly from the
            // result of FirstOrDefault. ToBool turns the two flag values into booleans.
            var dealername = siteSetting.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            IsEnabledLANDAVEXFunctionality = Utility.ToBool(siteSetting.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            isP21PriceEnable = Utility.ToBool(siteSetting.Where(x => x.Name == "IsP21PriceEnable").FirstOrDefault().Value);
            #endregion

            // Only the first row of table 1 is used. Its DefaultLocation and AccountNo are sent
            // with every ERP price request below, so pricing relies on this row being present.
            if (Utility.ValidateDataTable(dsProduct.Tables[1]))
            {
                DataTable dtCustomerBilling = dsProduct.Tables[1];
                CDataRow drCustomerBilling = null;
                drCustomerBilling = new CDataRow(dtCustomerBilling.Rows[0]);
                objCustomerDetails = new BO.Customer.Detail(drCustomerBilling);
            }
            if (Utility.ValidateDataSet(dsProduct))
            {
                lstProducts = null;
                DataTable dtProducts;
                CDataRow drProduct = null;
                int Length;
                int index;
                dtProducts = dsProduct.Tables[0];
                if (dtProducts != null)
                {
                    Length = dtProducts.Rows.Count;
                    // One product object is made per row. The same product ID appears on several
                    // rows when it has several attributes or suppliers, and each row carries one
                    // ProductAttribute and one Supplier.
                    lstProducts = new BO.Product[Length];
                    for (index = 0; index < Length; index++)
                    {
                        drProduct = new CDataRow(dtProducts.Rows[index]);
                        lstProducts[index] = new BO.Product(drProduct);
                        lstProducts[index].ProductAttribute = new ProductAttribute(drProduct);
                        lstProducts[index].Suplier = new BO.Supplier(drProduct);

                    }
                }

                // Grouping by ID collapses the repeated rows. Example: three rows for ID 12
                // carrying attributes Color, Size and Price give one product whose
                // ProductAttributes has three entries and whose lstSupplier has three suppliers,
                // one per row, repeats included.
                var userGroups = (from productItem in lstProducts
                                  group productItem by new
                                  {
                                      id = productItem.ID,
                                  }
                                      into custGroup
                                      select custGroup);
                foreach (var group in userGroups)
                {
                    // ID, ItemNo and IsShowProductPrice come from the group's first row. The
                    // Select builds one candidate per row and FirstOrDefault keeps the first.
                    // Price, UOMs and locations are not copied from the rows.
                    productCollection.Add(group.Select(x => new BO.Product
                    {
                        ID = x.ID,
                        ItemNo = x.ItemNo,
                        ProductAttributes = group.Select(y => y.ProductAttribute).ToList(),
                        lstSupplier = group.Select(y => y.Suplier).ToList(),
                        IsShowProductPrice = x.IsShowProductPrice

                    }).FirstOrDefault());
                }

                // From here lstProducts holds the same instances as productCollection, so the ID
                // lookup below finds the item itself.
                lstProducts = productCollection.ToArray();

                // Price is reassigned only when an ERP call succeeds. An item's own Price is set
                // only in that case.
                decimal Price = new decimal(0.00);
                foreach (BO.Product item in lstProducts)
                {
                    var product = productCollection.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (product != null)
                    {
                        item.ItemNo = product.ItemNo;
                        item.ProductAttributes = product.ProductAttributes;
                        if (isP21PriceEnable)
                        {
                            // The request sends the item number, the customer's default location
                            // and account number, and the dealer name; the remaining literals are
                            // passed as fixed arguments. Only the first entry of resultobj is read
                            // for price, units and stock.
                            P21ERPService.ResultOfArrayOfProductNGhTJ_P8K lstPrice = proxyp21.Get_Product_Detail(item.ItemNo, "", objCustomerDetails.DefaultLocation, objCustomerDetails.AccountNo, dealername, "", "1", "PUQ", null, null);
                            // When the service reports an error, the item's price and units of
                            // measure are left unset. With LANDAVEX enabled it also gets no
                            // locations and is dropped by the stock filter.
                            if (lstPrice.errorMessage == null)
                            {
                                if (isP21PriceEnable)
                                {
                                    Price = lstPrice.resultobj.FirstOrDefault().price;
                                    item.Price = Price;
                                }
                                List<UOM> lstUOMs = new List<UOM>();
                                // Each UOM entry of that first result becomes one UOM holding its
                                // name and unit size, in the ERP's order, and the new list
                                // replaces the item's UOMs.
                                for (int indexU = 0; indexU < lstPrice.resultobj.FirstOrDefault().UOM.Count(); indexU++)
                                {
                                    UOM objUom = new UOM();
                                    objUom.Name = lstPrice.resultobj.FirstOrDefault().UOM[indexU].uom;
                                    objUom.Quatity = lstPrice.resultobj.FirstOrDefault().UOM[indexU].unit_size;
                                    lstUOMs.Add(objUom);
                                }
                                item.UOMs = lstUOMs;
                            }

                            if (Utility.ToBool(IsEnabledLANDAVEXFunctionality))
                            {
                                if (lstPrice.errorMessage == null)
                                {
                                    List<Location> lstLocationDetail = new List<Location>();
                                    for (int i = 0; i < lstPrice.resultobj.FirstOrDefault().qty.Count(); i++)
                                    {

                                        // Locations with zero on hand are skipped. Each kept
                                        // location records its available quantity with Quantity
                                        // fixed at 1 before the list goes through
                                        // GetStoreLocations.
                                        if (!(lstPrice.resultobj.FirstOrDefault().qty[i].qty == 0))
                                        {
                                            Location objlocationtype = new Location();
                                            objlocationtype.ID = lstPrice.resultobj.FirstOrDefault().qty[i].location_id;
                                            objlocationtype.AvailableQty = lstPrice.resultobj.FirstOrDefault().qty[i].qty;
                                            objlocationtype.Quantity = 1;
                                            lstLocationDetail.Add(objlocationtype);
                                        }
                                    }
                                    item.LocationQuatities = GetStoreLocations(lstLocationDetail);

                                    // An empty location list is turned into null, so the null
                                    // check in the stock filter removes the item. An empty list
                                    // would otherwise pass that filter.
                                    if (item.LocationQuatities.Count() == 0)
                                    {
                                        item.LocationQuatities = null;
                                    }
                                }
                                // This filter runs each time an item is priced. Its result is
                                // replaced after the loop.
                                lstProduct = lstProducts.Where(s => s.LocationQuatities != null).ToArray();
                            }
                            else
                            {
                                lstProduct = lstProducts;
                            }
                        }

                    }
                }
                // The stock filter is applied again after the loop so it covers every item, not
                // only those reached while pricing was enabled. With LANDAVEX enabled, any item
                // never given locations is removed.
                if (Utility.ToBool(IsEnabledLANDAVEXFunctionality))
                {
                    lstProduct = lstProducts.Where(s => s.LocationQuatities != null).ToArray();
                }
                else
                {
                    lstProduct = lstProducts.ToArray();
                }
            }
            // With LANDAVEX disabled, the price-attribute filter applies only when the first
            // product's IsShowProductPrice is false, and that one flag decides for the whole list.
            if (!Utility.ToBool(IsEnabledLANDAVEXFunctionality))
            {
                bool IsEnableProductPrice = false;
                if (lstProduct != null)
                {
                    if (lstProduct.Count() > 0)
                    {
                        IsEnableProductPrice = lstProduct.FirstOrDefault().IsShowProductPrice;
                        if (IsEnableProductPrice == false)
                        {
                            // A product is kept when it has an attribute named price, in any
                            // letter case, whose NumericValues is not exactly "0.00". Example:
                            // "0.00" is dropped, while "0" or an empty value is kept; a product
                            // with no price attribute is dropped.
                            lstProduct = lstProduct.Where(s => s.ProductAttributes.Any(d => (d.Name.ToLower() == "price" && d.NumericValues != "0.00"))).ToArray();
                        }
                    }
                }
            }

            // With LANDAVEX enabled, products priced exactly zero by the ERP are removed whatever
            // the show-price flag says. Products whose price was never set also count as zero.
            if (Utility.ToBool(IsEnabledLANDAVEXFunctionality) && lstProduct != null)
            {
                lstProduct = lstProduct.Where(s => s.Price != new decimal(0.00)).ToArray();
            }
            // The ERP client is closed after all pricing calls, whether or not any were made.
            proxyp21.CloseOrAbort();
            return lstProduct;
        }

        /// <summary>
        /// Function to Get Advanced Search for Category for Quotes
        /// </summary>
        public BO.Product[] GetProductsAdvancedSearchForQuote(BO.Product CategoryId, int QuoteId, int customerID)
        {
            // lstProductBydl is the returned list. It stays null when the DataSet fails validation
            // or has no product rows, since it is only assigned inside the item loop.
            BO.Product[] lstProducts = null;

            BO.Product[] lstProductBydl = null;
            List<BO.Product> productCollection = new List<BO.Product>();
            BO.Customer.Detail objCustomerDetails = null;
            bool IsEnabledLANDAVEXFunctionality = false;
            bool isP21PriceEnable = false;
            P21PriceServiceReference.P21ERPServiceClient proxyp21 = new P21PriceServiceReference.P21ERPServiceClient();

            #region LANDAVEX or P21 Price Enable check

            SiteSetting[] siteSetting = objCustomerBLL.ConfigurationGetSiteSettings();
            var dealername = siteSetting.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            IsEnabledLANDAVEXFunctionality = Utility.ToBool(siteSetting.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            isP21PriceEnable = Utility.ToBool(siteSetting.Where(x => x.Name == "IsP21PriceEnable").FirstOrDefault().Value);
            #endregion
            // SerializeCategories turns the requested categories into a string, which objManager
            // receives with the quote and customer IDs. The code here reads table 0 as products,
            // table 1 as a category and table 2 as customer details.
            string xmlValue = SerializeCategories(CategoryId.Categories);
            

            DataSet dsProduct = objManager.GetProductsAdvancedSearchForQuote(xmlValue, QuoteId,customerID);

            // Customer details come from table 2 here rather than table 1. As in the search above,
            // their default location and account number feed each ERP price request.
            if (Utility.ValidateDataTable(dsProduct.Tables[2]))
            {
                DataTable dtCustomerDetail = dsProduct.Tables[2];
                CDataRow drCustomerDetail = new CDataRow(dtCustomerDetail.Rows[0]);
                objCustomerDetails = new BO.Customer.Detail(drCustomerDetail);
            }


            // This check gates all product work. If it fails, no ERP calls are made and null is
            // returned.
            if (Utility.ValidateDataSet(dsProduct))
            {
                DataTable dtProducts = dsProduct.Tables[0];
                int Length = dtProducts.Rows.Count;
                CDataRow drProduct = null;
                lstProducts = new BO.Product[Length];
                for (int index = 0; index < Length; index++)
                {
                    drProduct = new CDataRow(dtProducts.Rows[index]);
                    lstProducts[index] = new BO.Product(drProduct);
                    lstProducts[index].Suplier = new BO.Supplier(drProduct);
                    lstProducts[index].ProductAttribute = new ProductAttribute(drProduct);

                }

                var userGroups = (from productItem in lstProducts
                                  group productItem by new
                                  {
                                      id = productItem.ID,
                                  }
                                      into custGroup
                                      select custGroup);
                if (userGroups != null)
                {
                    foreach (var group in userGroups)
                    {
                        // Same merge as in the search above, with ERPReferenceId also taken from
                        // the group's first row.
                        productCollection.Add(group.Select(x => new BO.Product
                        {
                            ID = x.ID,
                            ERPReferenceId = x.ERPReferenceId,
                            ItemNo = x.ItemNo,
                            ProductAttributes = group.Select(y => y.ProductAttribute).ToList(),
                            lstSupplier = group.Select(y => y.Suplier).ToList(),
                            IsShowProductPrice = x.IsShowProductPrice
                        }).FirstOrDefault());
                    }
                }


                lstProducts = productCollection.ToArray();


                #region Get Product Category

                // Table 1 must contain at least one row, because its first row is read into a
                // Category whenever the DataSet validates.
                DataTable dtCategoryName = dsProduct.Tables[1];
                CDataRow drCategoryName = new CDataRow(dtCategoryName.Rows[0]);

                BO.Category objCategory = new BO.Category(drCategoryName);

                #endregion Get Product Category

                decimal Price = new decimal(0.00);

                if (lstProducts != null)
                {
                    foreach (BO.Product item in lstProducts)
                    {
                        var product = productCollection.Where(x => x.ID == item.ID).FirstOrDefault();
                        if (product != null)
                        {
                            item.ItemNo = product.ItemNo;
                            item.ProductAttributes = product.ProductAttributes;
                            if (isP21PriceEnable)
                            {
                                // The request and the handling of its result match the search
                                // above. Price and units come from the first result entry, and
                                // stocked locations are read only under LANDAVEX.
                                P21ERPService.ResultOfArrayOfProductNGhTJ_P8K lstPrice = proxyp21.Get_Product_Detail(item.ItemNo, "", objCustomerDetails.DefaultLocation, objCustomerDetails.AccountNo, dealername, "", "1", "PUQ", null, null);
                                if (lstPrice.errorMessage == null)
                                {
                                    if (isP21PriceEnable)
                                    {
                                        Price = lstPrice.resultobj.FirstOrDefault().price;
                                        item.Price = Price;
                                    }
                                    List<UOM> lstUOMs = new List<UOM>();
                                    for (int indexU = 0; indexU < lstPrice.resultobj.FirstOrDefault().UOM.Count(); indexU++)
                                    {
                                        UOM objUom = new UOM();
                                        objUom.Name = lstPrice.resultobj.FirstOrDefault().UOM[indexU].uom;
                                        objUom.Quatity = lstPrice.resultobj.FirstOrDefault().UOM[indexU].unit_size;
                                        lstUOMs.Add(objUom);
                                    }
                                    item.UOMs = lstUOMs;
                                }

                                if (Utility.ToBool(IsEnabledLANDAVEXFunctionality))
                                {
                                    if (lstPrice.errorMessage == null)
                                    {
                                        List<Location> lstLocationDetail = new List<Location>();
                                        for (int i = 0; i < lstPrice.resultobj.FirstOrDefault().qty.Count(); i++)
                                        {

                                            if (!(lstPrice.resultobj.FirstOrDefault().qty[i].qty == 0))
                                            {
                                                Location objlocationtype = new Location();
                                                objlocationtype.ID = lstPrice.resultobj.FirstOrDefault().qty[i].location_id;
                                                objlocationtype.AvailableQty = lstPrice.resultobj.FirstOrDefault().qty[i].qty;
                                                objlocationtype.Quantity = 1;
                                                lstLocationDetail.Add(objlocationtype);
                                            }
                                        }
                                        item.LocationQuatities = GetStoreLocations(lstLocationDetail);

                                        if (item.LocationQuatities.Count() == 0)
                                        {
                                            item.LocationQuatities = null;
                                        }
                                    }
                                    lstProductBydl = lstProducts.Where(s => s.LocationQuatities != null).ToArray();
                                }
                                else
                                {
                                    lstProductBydl = lstProducts;
                                }
                            }

                        }



                        // This stock filter sits inside the item loop, so it is recomputed after
                        // every item. The value from the last pass, after every item has been
                        // priced, is the one kept.
                        if (Utility.ToBool(IsEnabledLANDAVEXFunctionality))
                        {
                            lstProductBydl = lstProducts.Where(s => s.LocationQuatities != null).ToArray();
                        }
                        else
                            lstProductBydl = lstProducts.ToArray();
                    }


                }


            }

            // Same rule as in the search above: the first product's IsShowProductPrice decides
            // whether the price-attribute filter applies.
            if (!Utility.ToBool(IsEnabledLANDAVEXFunctionality))
            {
                bool IsEnableProductPrice = false;
                if (lstProductBydl != null)
                {
                    if (lstProductBydl.Count() > 0)
                    {
                        IsEnableProductPrice = lstProductBydl.FirstOrDefault().IsShowProductPrice;
                        if (IsEnableProductPrice == false)
                        {
                            // Here a price attribute is rejected when its NumericValues is "0" or
                            // empty. Example: "0" and "" are dropped while "0.00" is kept, unlike
                            // the search above.
                            lstProductBydl = lstProductBydl.Where(s => s.ProductAttributes.Any(d => (d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != String.Empty))).ToArray();
                        }
                    }
                }
            }


            // Zero-priced items are dropped whenever LANDAVEX is enabled, regardless of the
            // show-price flag.
            if (Utility.ToBool(IsEnabledLANDAVEXFunctionality) && lstProductBydl != null)
            {
                lstProductBydl = lstProductBydl.Where(s => s.Price != new decimal(0.00)).ToArray();
            }

            // Closed after all pricing calls for this search.
            proxyp21.CloseOrAbort();
            return lstProductBydl;
        }
    }
}
