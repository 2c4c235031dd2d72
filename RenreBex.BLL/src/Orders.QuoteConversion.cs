/*
 * Turns database result sets into product and quote objects for order screens. The search method
 * merges the rows of one product into a single product per ID. It can add price, units of measure
 * and stock per location from the P21 service client, then filters the list by site settings read
 * through objCustomerBLL. The quote methods pass their arguments to objManager and map the first
 * returned row to a Quote, or return null when the data set fails validation.
 * SerializeQuoteOrderProductToXml builds the product ID list sent by both quote-to-order
 * conversion and GetPriceforProducts, which fills price, quantity and subtotal from a price
 * attribute.
 */
using RenreBex.BO;
using RenreBex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// To get the advanced search for products
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns></returns>
        public BO.Product[] GetProductsAdvancedSearchForOrder(BO.Product CategoryId, int orderId, int customerID)
        {
            // objProduct holds the raw rows and later the grouped products, while objProducts is
            // the filtered list that is returned. objProducts stays null when the data set fails
            // validation or no product reaches the per-product loop.
            BO.Product[] objProduct = null;
            BO.Product[] objProducts = null;
            BO.Customer.Detail objCustomer = null;

            List<BO.Product> records = new List<BO.Product>();
            string serializedCategories = SerializeCategories(CategoryId.Categories);
            DataSet ds = objManager.GetProductsAdvancedSearchForOrder(serializedCategories, orderId, customerID);
            bool IsEnableNabcoFunctinality = false;
            bool IsP21PriceEnable = false;
            // One client is created here and reused for every product call. CloseOrAbort releases
            // it just before the method returns.
            P21PriceServiceReference.P21ERPServiceClient apiP21 = new P21PriceServiceReference.P21ERPServiceClient();
            SiteSetting[] settinguser = objCustomerBLL.ConfigurationGetSiteSettings();
            // Settings are matched by exact name. DealerName is passed as the user name on each
            // service call, and the two flags decide whether ERP prices are fetched and whether
            // stock-by-location filtering applies.
            string apiUserName = settinguser.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            IsEnableNabcoFunctinality = Utility.ToBool(settinguser.Where(x => x.Name == "IsEnableNabcoFunctinality").FirstOrDefault().Value);
            IsP21PriceEnable = Utility.ToBool(settinguser.Where(x => x.Name == "IsP21PriceEnable").FirstOrDefault().Value);
            // The third table carries the customer. Its first row supplies the default location
            // and account number that the price service call needs.
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dtCustomer = ds.Tables[2];
                CDataRow drCustomer = null;
                drCustomer = new CDataRow(dtCustomer.Rows[0]);
                objCustomer = new BO.Customer.Detail(drCustomer);
            }
            if (Utility.ValidateDataSet(ds))
            {
                objProduct = null;
                DataTable dtData = ds.Tables[0];
                int length = dtData.Rows.Count;
                CDataRow datarow = null;
                objProduct = new BO.Product[length];
                for (int i = 0; i < length; i++)
                {
                    // Each row becomes a product with one supplier and one attribute, so a product
                    // with several suppliers or attributes arrives as several rows that share the
                    // same ID.
                    datarow = new CDataRow(dtData.Rows[i]);
                    objProduct[i] = new BO.Product(datarow);
                    objProduct[i].Suplier = new BO.Supplier(datarow);
                    objProduct[i].ProductAttribute = new ProductAttribute(datarow);
                }
                //Grouping is done as heavy query "USP_GetProductsAdvancedSearch" retruns browse products back with multiple attributes and suppliers
                var products = objProduct.GroupBy(x => new { x.ID }).ToList();
                if (products != null)
                {
                    foreach (var item in products)
                    {
                        // Scalar fields come from the first row of each group, while attributes
                        // and suppliers are collected from every row. For example, three rows for
                        // ID 7 with attributes Color, Size and Price give one product 7 carrying
                        // all three attributes.
                        records.Add(item.Select(x => new BO.Product
                        {
                            ID = x.ID,
                            ERPReferenceId = x.ERPReferenceId,
                            ItemNo = x.ItemNo,
                            ProductAttributes = item.Select(y => y.ProductAttribute).ToList(),
                            lstSupplier = item.Select(y => y.Suplier).ToList(),
                            IsShowProductPrice = x.IsShowProductPrice
                        }).FirstOrDefault());
                    }
                }
                // From here objProduct holds one product per ID, in the order each ID first
                // appeared.
                objProduct = records.ToArray();

                DataTable dtData1 = ds.Tables[1];
                CDataRow drRow = null;
                drRow = new CDataRow(dtData1.Rows[0]);
                BO.Category objCategory = new BO.Category(drRow);

                decimal defaultPrice = 0.00M;

                foreach (var item in objProduct)
                {
                    BO.Product ERPProduct = records.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (ERPProduct != null)
                    {

                        item.ItemNo = ERPProduct.ItemNo;
                        item.ProductAttributes = ERPProduct.ProductAttributes;
                        if (IsP21PriceEnable && objCustomer != null)
                        {
                            // When ERP pricing is on, this makes one service call per product, so
                            // the response time grows with the number of results. objCustomer is
                            // only set when the third table has a row; without that row the
                            // call is skipped.
                            P21ERPService.ResultOfArrayOfProductNGhTJ_P8K p21result = apiP21.Get_Product_Detail(item.ItemNo, "", objCustomer.DefaultLocation, objCustomer.AccountNo, apiUserName, "", "1", "PUQ", null, null);
                            // Price and units come only from the first result object. When the
                            // service returns an error message, the item keeps the price it
                            // already had and its units are not replaced.
                            if (p21result.errorMessage == null)
                            {
                                if (IsP21PriceEnable)
                                {
                                    defaultPrice = p21result.resultobj.FirstOrDefault().price;
                                    item.Price = defaultPrice;

                                }
                                List<BO.UOM> uoms = new List<BO.UOM>();
                                // Each unit entry of the first result becomes a UOM with its name
                                // and unit size, and the new list replaces the item's units.
                                for (int j = 0; j < p21result.resultobj.FirstOrDefault().UOM.Count(); j++)
                                {
                                    BO.UOM p21uom = new BO.UOM();
                                    p21uom.Name = p21result.resultobj.FirstOrDefault().UOM[j].uom;
                                    p21uom.Quatity = p21result.resultobj.FirstOrDefault().UOM[j].unit_size;
                                    uoms.Add(p21uom);
                                }
                                item.UOMs = uoms;
                            }
                            if (Utility.ToBool(IsEnableNabcoFunctinality))
                            {
                                if (p21result.errorMessage == null)
                                {
                                    List<BO.Location> lstLocations = new List<BO.Location>();
                                    // Only locations with a nonzero quantity are kept, each with a
                                    // requested quantity of 1. GetStoreLocations turns them into
                                    // the item's location list, and an empty list is set to null
                                    // so the filter below drops the item.
                                    for (int k = 0; k < p21result.resultobj.FirstOrDefault().qty.Count(); k++)
                                    {
                                        if (p21result.resultobj.FirstOrDefault().qty[k].qty != 0)
                                        {
                                            BO.Location loc = new BO.Location();
                                            loc.ID = p21result.resultobj.FirstOrDefault().qty[k].location_id;
                                            loc.AvailableQty = p21result.resultobj.FirstOrDefault().qty[k].qty;
                                            loc.Quantity = 1;
                                            lstLocations.Add(loc);
                                        }
                                    }
                                    item.LocationQuatities = GetStoreLocations(lstLocations);
                                    if (item.LocationQuatities.Count() == 0)
                                        item.LocationQuatities = null;
                                }
                                objProducts = objProduct.Where(s => s.LocationQuatities != null).ToArray();
                            }
                            else
                            {
                                objProducts = objProduct;
                            }
                        }
                    }
                    // This reassignment runs once per product, so the value left after the loop
                    // comes from the last pass, when every item has been processed. With
                    // stock-by-location on, only items with a location list are kept; otherwise
                    // all items are kept.
                    if (IsEnableNabcoFunctinality)
                    {
                        objProducts = objProduct.Where(s => s.LocationQuatities != null).ToArray();
                    }
                    else
                    {
                        objProducts = objProduct.ToArray();
                    }
                }
            }

            if (!IsEnableNabcoFunctinality)
            {
                bool IsAdd = false;

                // The first product's IsShowProductPrice decides for the whole list. When it is
                // false, only products with an attribute named price whose value is neither "0"
                // nor empty remain. The check compares text, so a value of "0.00" still passes.
                if (objProducts != null && objProducts.Count() > 0)
                {
                    IsAdd = objProducts.FirstOrDefault().IsShowProductPrice;

                    //if null or empty then check attributes
                    if (!IsAdd)
                    {
                        objProducts = objProducts.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                    }
                }


            }

            // With stock-by-location on, products whose Price is exactly zero are removed. Under
            // ERP pricing, an item therefore stays only if the service gave it a nonzero price or
            // it already had one.
            if (IsEnableNabcoFunctinality && objProducts != null)
            {
                objProducts = objProducts.Where(s => s.Price != 0.00M).ToArray();
            }


            // The service client is released here on every path that reaches the return.
            apiP21.CloseOrAbort();
            return objProducts;
        }

        /// <summary>
        /// To update the quotes
        /// </summary>
        /// <returns></returns>
        public BO.Quote UpdateQuoteIsActiveStatus(int QuoteId, bool IsActive, int UserId)
        {
            BO.Quote objQuote = null;

            // The first row of the first table is read as the updated quote. When the data set
            // fails validation, the method returns null.
            DataSet ds = objManager.UpdateQuoteIsActiveStatus(QuoteId, IsActive, UserId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtData = ds.Tables[0];
                CDataRow datarow = null;
                datarow = new CDataRow(dtData.Rows[0]);
                objQuote = new RenreBex.BO.Quote(datarow);
            }
            return objQuote;
        }

        /// <summary>
        /// To update the quotes
        /// </summary>
        /// <returns></returns>
        public BO.Quote UpdateQuoteStatusByID(int quoteid, int statusId, int userId)
        {
            BO.Quote objQuote = null;

            // Uses the same mapping as UpdateQuoteIsActiveStatus: the first row of the first table
            // becomes the returned quote, or null is returned when validation fails.
            DataSet ds = objManager.UpdateQuoteStatusByID(quoteid, statusId, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtData = ds.Tables[0];
                CDataRow datarow = null;
                datarow = new CDataRow(dtData.Rows[0]);
                objQuote = new RenreBex.BO.Quote(datarow);
            }
            return objQuote;
        }



        public BO.Quote SaveQuotetoOrderConversion(int customerID, int quoteID, BO.Product[] objProduct, int userId)
        {
            BO.Quote objQuote = null;

            // Only the product IDs are sent. Other fields on the products are not passed to the
            // conversion.
            string productXML = SerializeQuoteOrderProductToXml(objProduct);

            DataSet ds = objManager.SaveQuotetoOrderConversion(customerID, quoteID, productXML, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtData = ds.Tables[0];
                CDataRow datarow = null;
                datarow = new CDataRow(dtData.Rows[0]);
                objQuote = new RenreBex.BO.Quote(datarow);
            }
            return objQuote;
        }




        private string SerializeQuoteOrderProductToXml(BO.Product[] objProduct)
        {
            StringBuilder xml = new StringBuilder();
            // For IDs 5 and 9 the result is
            // <QuoteOrderProducts><Products><ID>5</ID></Products><Products><ID>9</ID></Products></QuoteOrderProducts>.
            // An empty array gives just the opening and closing root tags.
            xml.AppendFormat("<QuoteOrderProducts>");
            for (int i = 0; i < objProduct.Length; i++)
            {
                xml.AppendFormat("<Products>");
                xml.AppendFormat("<ID>{0}</ID>", objProduct[i].ID);
                xml.AppendFormat("</Products>");
            }
            xml.AppendFormat("</QuoteOrderProducts>");
            return xml.ToString();
        }
        /// <summary>
        /// Writes the same product ID list as SerializeQuoteOrderProductToXml, then appends a
        /// Customer element with the customer's ID after the root element closes. The output
        /// therefore has two top-level elements.
        /// </summary>
        private string SerializeQuoteOrderProductCusToXml(BO.Product[] objProduct, BO.Customer.Detail objCus)
        {
            StringBuilder xml = new StringBuilder();
            xml.AppendFormat("<QuoteOrderProducts>");
            for (int i = 0; i < objProduct.Length; i++)
            {
                xml.AppendFormat("<Products>");
                xml.AppendFormat("<ID>{0}</ID>", objProduct[i].ID);
                xml.AppendFormat("</Products>");
            }
            xml.AppendFormat("</QuoteOrderProducts>");
            xml.AppendFormat("<Customer>");
            xml.AppendFormat("<ID>{0}</ID>", objCus.ID);
            xml.AppendFormat("</Customer>");
            return xml.ToString();
        }

        /// <summary>
        /// method to get prices for multipleProducts
        /// </summary>
        /// <param name="objProduct"></param>
        /// <returns></returns>
        public BO.Product[] GetPriceforProducts(BO.Product[] objProduct, int userID)
        {
            BO.Product[] objProducts = objProduct;
            List<BO.Product> records = new List<BO.Product>();
            // The IDs of the input products are sent in the same XML form used for quote
            // conversion.
            string serializedCategories = SerializeQuoteOrderProductToXml(objProduct);
            DataSet ds = objManager.GetPriceforProducts(serializedCategories, userID);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dtData = ds.Tables[0];
                int length = dtData.Rows.Count;
                BO.Product[] objProductSearch;
                CDataRow datarow = null;
                objProductSearch = new BO.Product[length];
                for (int i = 0; i < length; i++)
                {
                    datarow = new CDataRow(dtData.Rows[i]);
                    objProductSearch[i] = new BO.Product(datarow);
                    objProductSearch[i].ProductAttribute = new ProductAttribute(datarow);
                }
                // Groups the rows the same way as the search: one product per ID, with ItemNo and
                // UOM from the first row and the attributes from every row.
                var products = objProductSearch.GroupBy(x => new { x.ID }).ToList();
                if (products != null)
                {
                    foreach (var item in products)
                    {
                        records.Add(item.Select(x => new BO.Product
                        {
                            ID = x.ID,
                            ItemNo = x.ItemNo,
                            UOM = x.UOM,
                            ProductAttributes = item.Select(y => y.ProductAttribute).ToList()
                        }).FirstOrDefault());
                    }
                }
                // Input items are updated in place. An item whose ID is not in the result keeps
                // all of its original values.
                foreach (var item in objProduct)
                {
                    BO.Product ERPProduct = records.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (ERPProduct != null)
                    {
                        item.ItemNo = ERPProduct.ItemNo;
                        item.ProductAttributes = ERPProduct.ProductAttributes;
                        // A quantity of 0 is treated as 1, so the subtotal is not zero when a
                        // price exists.
                        item.Quantity = item.Quantity != 0 ? item.Quantity : 1;
                        decimal Itemprice = 0.00M;
                        if (ERPProduct.ProductAttributes.Where(x => x.Name.ToLower() == "price").Count() != 0)
                        {
                            // The first attribute named price, in any letter case, supplies the
                            // value. If no such attribute exists, the price stays 0.
                            Itemprice = Utility.ToDecimal(ERPProduct.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) != 0.00M ? Utility.ToDecimal(ERPProduct.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) : 0.00M;
                        }
                        item.Price = Itemprice;
                        // A nonzero custom price set by the caller is kept; otherwise the
                        // attribute price is used. For example, quantity 0, price 12.50 and custom
                        // price 0 give quantity 1, custom price 12.50 and subtotal 12.50. Quantity
                        // 3 with custom price 10 gives a subtotal of 30.
                        item.CustomPrice = item.CustomPrice != 0.00M ? item.CustomPrice : Itemprice;
                        item.SubTotal = item.Quantity * item.CustomPrice;
                    }
                }
                // The same array that came in is returned. When the first table fails validation,
                // it comes back unchanged.
                objProducts = objProduct;
            }
            return objProducts;
        }
    }
}
