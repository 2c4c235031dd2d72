/*
 * Builds product quotes and reads, updates and saves orders by calling objManager data methods
 * that return DataSets, then turning their rows into business objects through CDataRow. The quote
 * path sends the requested products and customer to the database as XML, reads the customer (table
 * 1) and product attribute rows (table 0), and fills in each requested product's item number,
 * description, price and quantity. When site settings enable it, price, units of measure and
 * location stock come from the P21 service client instead. The grid methods map table 0 to Order
 * arrays and read the total count from table 1. The save path sends the order's parts as XML and
 * copies the new IDs back onto the caller's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO;
using RenreBex.Common;
using System.Data;
using System.Xml.Serialization;

namespace RenreBex.BLL
{
    /// <summary>
    /// Class which will have CRUD operations for Orders Business object
    /// </summary>
    public partial class Orders
    {
        /// <summary>
        /// If table 0 fails validation, the result is null when the customer table also fails, and
        /// otherwise a Quote holding only the Customer. When table 0 is valid, the Quote's Products
        /// is the caller's objProduct array, updated in place. Input products whose ID matches no
        /// returned row are kept unchanged.
        /// </summary>
        public Quote GetPriceQuantityforProducts(BO.Product[] objProduct, BO.Customer.Detail objCus, int userID)
        {
            List<BO.Product> lstproduct = new List<BO.Product>();
            // The customer goes into the same XML as the products, so one call returns both the
            // customer details and the product attributes.
            string productXMl = SerializeQuoteOrderProductCusToXml(objProduct, objCus);
            DataSet dsprice = objManager.GetPriceforProducts(productXMl, userID);
            bool IsNabcofunctinality = false;
            bool IsP21Enable = false;
            // The client is created before any branch and closed by CloseOrAbort at the end, even
            // when no product needs an ERP call.
            P21PriceServiceReference.P21ERPServiceClient wc = new P21PriceServiceReference.P21ERPServiceClient();
            SiteSetting[] configSite = objCustomerBLL.ConfigurationGetSiteSettings();
            // Each lookup reads FirstOrDefault().Value, so the settings "IsP21PriceEnable",
            // "DealerName" and "IsEnableLandavexFunctinality" must exist, or a
            // NullReferenceException is thrown.
            IsP21Enable = Utility.ToBool(configSite.Where(x => x.Name == "IsP21PriceEnable").FirstOrDefault().Value);
            string dealerName = configSite.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            IsNabcofunctinality = Utility.ToBool(configSite.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            bool isCallC21PriceAPI = false;
            if (Utility.ToBool(IsP21Enable))
            {
                isCallC21PriceAPI = true;
            }
            Quote objQuote = null;

            // Only the first customer row is used. Its DefaultLocation and AccountNo are later
            // passed to the ERP call.
            if (Utility.ValidateDataTable(dsprice.Tables[1]))
            {
                objQuote = new Quote();
                BO.Customer.Detail objDetail = null;
                DataTable dtCustomer = dsprice.Tables[1];
                CDataRow objRow = null;
                objRow = new CDataRow(dtCustomer.Rows[0]);
                objDetail = new BO.Customer.Detail(objRow);
                objQuote.Customer = objDetail;
            }

            if (Utility.ValidateDataTable(dsprice.Tables[0]))
            {

                DataTable dtProducts = dsprice.Tables[0];
                Int32 rows = dtProducts.Rows.Count;
                BO.Product[] objProducts = new BO.Product[rows];
                CDataRow objRow = null;
                // Each row yields a product and one attribute built from that same row, so the
                // same product ID can appear on several rows.
                for (int i = 0; i < rows; i++)
                {
                    objRow = new CDataRow(dtProducts.Rows[i]);
                    objProducts[i] = new BO.Product(objRow);
                    objProducts[i].ProductAttribute= new ProductAttribute(objRow);

                }

                // Grouping collapses the repeated rows. For example, rows (ID 5, Color), (ID 5,
                // Size) and (ID 7, Color) give two products: ID 5 with attributes [Color, Size]
                // and ID 7 with [Color]. The first row's Product object of each group is the one
                // kept.
                var groupByIds = objProducts.GroupBy(x => new { ProductId = x.ID }).ToList();

                 

                foreach (var item in groupByIds)
                {
                    item.First().ProductAttributes = item.Select(x => x.ProductAttribute).ToList();
                    lstproduct.Add(item.Select(x => x).FirstOrDefault());
                }

                decimal Price = 0.00m;

                // The loop walks the caller's array, not lstproduct, so the result keeps the input
                // order and the caller-supplied Quantity, CustomPrice and LocationQuatities.
                foreach (BO.Product item in objProduct)
                {
                    BO.Product _object = lstproduct.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (_object != null)
                    {
                        // Price is reset for each product, so one product's price never carries
                        // over to the next.
                        Price = 0.00m;
                        item.ItemNo = _object.ItemNo;
                        item.ProductAttributes = _object.ProductAttributes;
                        // Products take the ERP branch only when P21 pricing is enabled and a
                        // customer was found. Otherwise they take the catalogue branch below,
                        // which prices from attributes.
                        if (isCallC21PriceAPI && objQuote != null)
                        {
                            // One ERP call is made per product, for the customer's default
                            // location and account number. When the customer table is empty,
                            // objQuote stays null and the call is skipped.
                            var Result = wc.Get_Product_Detail(item.ItemNo, "", objQuote.Customer.DefaultLocation, objQuote.Customer.AccountNo, dealerName, "", "1", "PUQ", null, null);
                            if (Result.errorMessage == null)
                            {
                                if (IsP21Enable)
                                {
                                    // Only the first result entry is read for the price. When the
                                    // call reports an error, Price stays 0.
                                    Price = Result.resultobj.FirstOrDefault().price;
                                    item.Price = Price;
                                }

                            }

                            // A non-empty Short_Description wins. Failing that, a non-empty
                            // Description is used. If neither has text, item.Description keeps the
                            // value the caller sent.
                            if (_object.ProductAttributes != null)
                            {
                                if (_object.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(_object.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                                    {
                                        item.Description = _object.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                                    }
                                    else
                                    {
                                        if (_object.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                        {
                                            if (!string.IsNullOrEmpty(_object.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                            {
                                                item.Description = _object.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                            }
                                        }
                                    }
                                }
                                // This check covers Short_Description being absent altogether. The
                                // block above covers it being present but empty.
                                if (_object.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                                {
                                    if (_object.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                    {
                                        if (!string.IsNullOrEmpty(_object.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                        {
                                            item.Description = _object.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                        }
                                    }
                                }

                            }


                            // Units and stock are filled only when the
                            // IsEnableLandavexFunctinality setting is on and the ERP call returned
                            // no error. All values come from the first result entry.
                            if (Utility.ToBool(IsNabcofunctinality))
                            {
                                if (Result.errorMessage == null)
                                {


                                    #region Uom & Details

                                    List<UOM> lstuom = new List<UOM>();

                                    // One UOM is added per ERP unit entry, copying its unit name
                                    // and unit size.
                                    for (int i = 0; i < Result.resultobj.FirstOrDefault().UOM.Count(); i++)
                                    {
                                        UOM _uom = new UOM();
                                        _uom.Name = Result.resultobj.FirstOrDefault().UOM[i].uom;
                                        _uom.Quatity = Result.resultobj.FirstOrDefault().UOM[i].unit_size;
                                        lstuom.Add(_uom);
                                    }
                                    item.UOMs = lstuom;
                                    #endregion

                                    #region Locations

                                    List<Location> address = new List<Location>();

                                    // Locations reporting a quantity of 0 are dropped. For each
                                    // location kept, the quantity the caller requested for that
                                    // location ID is carried over from LocationQuatities.
                                    for (int i = 0; i < Result.resultobj.FirstOrDefault().qty.Count(); i++)
                                    {
                                        if (Result.resultobj.FirstOrDefault().qty[i].qty != 0)
                                        {
                                            Location adddress = new Location();
                                            adddress.ID = Result.resultobj.FirstOrDefault().qty[i].location_id;
                                            adddress.AvailableQty = Result.resultobj.FirstOrDefault().qty[i].qty;
                                            if ((item.LocationQuatities != null))
                                            {
                                                if (item.LocationQuatities.Where(x => x.ID == adddress.ID).FirstOrDefault() != null)
                                                {
                                                    adddress.Quantity = item.LocationQuatities.Where(x => x.ID == adddress.ID).FirstOrDefault().Quantity;
                                                }

                                            }

                                            address.Add(adddress);
                                        }

                                    }

                                    // MaxQuantity is the available quantity at location 9997, plus
                                    // that at 9999 when present. For example, 4 at 9997 and 6 at
                                    // 9999 give 10, and only 6 at 9999 gives 6. If neither
                                    // location is present, MaxQuantity keeps its incoming value.
                                    var val = address.Where(x => x.ID == 9997).FirstOrDefault();

                                    if (val != null)
                                        item.MaxQuantity = val.AvailableQty;

                                    var otherlocation = address.Where(x => x.ID == 9999).FirstOrDefault();
                                    if (otherlocation != null)
                                        item.MaxQuantity = (val != null ? item.MaxQuantity : 0) + otherlocation.AvailableQty;

                                    // LocationQuatities is replaced by the GetStoreLocations
                                    // result for the kept locations, so the caller's list no
                                    // longer appears on the item.
                                    item.LocationQuatities = GetStoreLocations(address);

                                    // When MaxQuantity is still 0, it becomes the sum over the
                                    // store locations. For example, stores with 2 and 3 available
                                    // give 5.
                                    if (item.MaxQuantity == 0 && item.LocationQuatities.Count() != 0)
                                    {
                                        foreach (var _location in item.LocationQuatities)
                                        {
                                            item.MaxQuantity = item.MaxQuantity + _location.AvailableQty;
                                        }
                                    }

                                    #endregion.
                                }
                            }

                            // A CustomPrice of 0 is treated as unset and falls back to Price, and
                            // a Quantity of 0 becomes 1. For example, Quantity 0, CustomPrice 0
                            // and ERP price 12.50 give Quantity 1, CustomPrice 12.50 and SubTotal
                            // 12.50. When the ERP call reported an error, Price is 0 here.
                            item.Price = Price;
                            item.CustomPrice = item.CustomPrice != new decimal(0.00) ? item.CustomPrice : Price;
                            item.Quantity = item.Quantity != 0 ? item.Quantity : 1;
                            item.SubTotal = item.Quantity * item.CustomPrice;

                        }
                        else
                        {
                            item.ProductAttributes = _object.ProductAttributes;
                            item.Quantity = item.Quantity != 0 ? item.Quantity : 1;
                            // In catalogue mode the price comes from the "price" attribute,
                            // matched without regard to case. When that attribute is missing,
                            // Price is 0. Here, too, a custom
                            // price of 0 falls back to this price.
                            if (_object.ProductAttributes.Where(x => x.Name.ToLower() == "price").Count() != 0)
                            {
                                // Price becomes the converted NumericValues of the first attribute
                                // named "price" in any letter case.
                                Price = Utility.ToDecimal(_object.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) != (new decimal(0.00)) ? Utility.ToDecimal(_object.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) : 0.00m;
                            }
                            item.Price = Price;
                            item.CustomPrice = item.CustomPrice != new decimal(0.00) ? item.CustomPrice : Price;
                            item.SubTotal = item.Quantity * item.CustomPrice;
                        }
                    }
                }
                // A Quote is created even without a customer row, so valid product results always
                // return with Products and IsNabcofunctinality set.
                if (objQuote == null)
                    objQuote = new Quote();
                objQuote.IsNabcofunctinality = IsNabcofunctinality;
                objQuote.Products = objProduct;
            }
            wc.CloseOrAbort();
            return objQuote;
        }

        /// <summary>
        /// Function for GetOrderDetailsByQuoteID
        /// </summary>
        /// <param name="quoteID"></param>
        /// <returns></returns>
        public CustomGrid GetOrderDetailsByQuoteID(int quoteID,PageingSorting objPage, int userID,string filter)
        {
            CustomGrid objGridResult = null;
            // Table 0 holds the orders, table 1 the total record count, and table 2 the products
            // of all listed orders, tied to their order by OrderId.
            DataSet dsProducts = objManager.GetOrderDetailsByQuoteID(quoteID,objPage, userID,filter);

            if (Utility.ValidateDataSet(dsProducts))
            {
                DataTable dt = dsProducts.Tables[0];
                Int32 rows = dt.Rows.Count;
                objGridResult = new CustomGrid();
                Order[] objOrder = new Order[rows];
                BO.Product[] objProd = null;
                // If table 2 fails validation, objProd stays null and no order gets Products
                // assigned here.
                if (Utility.ValidateDataTable(dsProducts.Tables[2]))
                {
                    int ProdCount = dsProducts.Tables[2].Rows.Count;
                    objProd = new BO.Product[ProdCount];
                    for (int j = 0; j < ProdCount; j++)
                    {
                        objProd[j] = new BO.Product(new CDataRow(dsProducts.Tables[2].Rows[j]));
                    }
                }


                for (int i = 0; i < rows; i++)
                {
                    objOrder[i] = new Order(new CDataRow(dt.Rows[i]));
                    if (objProd != null)
                        objOrder[i].Products = objProd.Where(x => x.OrderId == objOrder[i].ID).ToArray();
                }
                objGridResult.Order = objOrder;

                foreach(Order o in objGridResult.Order)
                {
                   
                    if(o.Products!=null)
                    {
                        // Despite their names, these strings hold every product's values joined by
                        // ", ". For example, item numbers "A1" and "B2" give "A1, B2". TrimEnd
                        // only removes commas at the very end of the joined string.
                        string firstitemno = string.Join(", ", o.Products.Select(x => x.ItemNo).ToArray());
                        string firstproduct = string.Join(", ", o.Products.Select(x => x.ID).ToArray());
                        o.ProductItemNo = firstitemno.TrimEnd(',');
                        o.ProductID= firstproduct.TrimEnd(',');
                    }
                     


                }

                // The total comes from the first cell of table 1, not from the number of rows in
                // table 0.
                objGridResult.TotalRecordCount = Utility.ToInt(dsProducts.Tables[1].Rows[0][0]);
            }



            return objGridResult;
        }

        /// <summary>
        /// Function for GetManageOrder
        /// </summary>
        /// <param name="searchName"></param>
        /// <param name="SearchType"></param>
        /// <param name="SearchNameType"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public CustomGrid GetManageOrder(string searchName, int SearchType, int SearchNameType, PageingSorting objPage, int userId,string filter)
        {

            CustomGrid objGridResult = null;
            // The search arguments are passed through unchanged. The result uses the same layout
            // as the quote listing: orders in table 0 and the total count in table 1.
            DataSet dsProducts = objManager.GetManageOrder(searchName, SearchType, SearchNameType, objPage, userId,filter);

            if (Utility.ValidateDataSet(dsProducts))
            {
                objGridResult = new CustomGrid();
                DataTable dt = dsProducts.Tables[0];
                Int32 rows = dt.Rows.Count;
                Order[] objOrder = new Order[rows];
                CDataRow objRow = null;
                for (int i = 0; i < rows; i++)
                {
                    objRow = new CDataRow(dt.Rows[i]);
                    objOrder[i] = new Order(objRow);
                }
                objGridResult.Order = objOrder;
                // The first cell of table 1 supplies TotalRecordCount, separately from the number
                // of rows mapped above.
                objGridResult.TotalRecordCount = Utility.ToInt(dsProducts.Tables[1].Rows[0][0]);
            }
            return objGridResult;
        }

        /// <summary>
        /// Function for Delete Order
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public string DeleteOrder(int orderId,int UserId)
        {
            // The manager's string is returned as is, with no interpretation here.
            string strUpdate = objManager.DeleteOrder(orderId, UserId);
            return strUpdate;
        }

        /// <summary>
        /// function for UpdateIsactiveStatusByOrderId
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="IsActive"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public Order UpdateIsactiveStatusByOrderId(int orderId,bool IsActive, int UserId)
        {
            Order objOrder = null;
            // Only the first row of table 0 is read back as the updated order. Null is returned
            // when the DataSet fails validation.
            DataSet dsProducts = objManager.UpdateIsactiveStatusByOrderId(orderId, IsActive, UserId);
            if (Utility.ValidateDataSet(dsProducts))
            {
                DataTable dt = dsProducts.Tables[0];
               
                CDataRow objRow = null;
               
                    objRow = new CDataRow(dt.Rows[0]);
                    objOrder = new Order(objRow);
               
                
            }
            return objOrder;
        }

        /// <summary>
        /// Function for UpdateStatusByOrderId
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="statusId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public Order UpdateStatusByOrderId(int orderId, int statusId, int userId)
        {
            Order objOrder = null;
            // As with the active-status update, the first row of table 0 becomes the returned
            // order, and the result is null when validation fails.
            DataSet dsProducts = objManager.UpdateStatusByOrderId(orderId, statusId, userId);
            if (Utility.ValidateDataSet(dsProducts))
            {
                DataTable dt = dsProducts.Tables[0];
                CDataRow objRow = null;
                objRow = new CDataRow(dt.Rows[0]);
                objOrder = new Order(objRow);
            }
            return objOrder;
        }

        /// <summary>
        /// Function for Save and Update Order
        /// </summary>
        /// <param name="_objOrder"></param>
        /// <param name="emailID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public Order SaveandUpdateOrder(Order _objOrder, string emailID, int userId)
        {
            Order objOrder = null;
            SiteSetting[] configSite = objCustomerBLL.ConfigurationGetSiteSettings();
            bool IsNabcofunctinality = false;
            // The flag is set on the order before it is serialized and is also passed to the
            // product serializer, so both XML documents reflect the current site setting.
            IsNabcofunctinality = Utility.ToBool(configSite.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            _objOrder.IsNabcofunctinality = IsNabcofunctinality;
            string orderXml = SerializableOrdertoXMl(_objOrder);
            string orderproductXml = SerializableOrderProductstoXMl(_objOrder.Products, IsNabcofunctinality);
            string addressXml = SerializableAddresstoXML(_objOrder);
            string CouponsXml = SerializeCouponstoXML(_objOrder.AppliedCoupons);
            string customerXml = SerializeCustomerToXml(_objOrder.Customer);
            string paymentXML = SerializePaymenttoXML(_objOrder.Payment);
            // All six XML documents are saved in a single manager call.
            DataSet dsProducts = objManager.SaveandUpdateOrder(orderXml, orderproductXml, addressXml, CouponsXml, customerXml, paymentXML, userId);
            if (Utility.ValidateDataSet(dsProducts))
            {
                DataTable dt = dsProducts.Tables[0];
                // Rows flagged IsBilling or IsShipping carry the saved address IDs. Field<bool>
                // and Field<int> throw on DBNull, so those columns must hold values on every row.
                var BillingAddressID = dt.AsEnumerable().Where(table => table.Field<bool>("IsBilling")).Select(table => new { AddressID = table.Field<int>("addressid") }).ToList();
                var ShippingAddressID = dt.AsEnumerable().Where(table => table.Field<bool>("IsShipping")).Select(table => new { AddressID = table.Field<int>("addressid") }).ToList();
                // The first row supplies the saved order's ID and ResultId, which are copied onto
                // the caller's order.
                objOrder = new Order(new CDataRow(dt.Rows[0]));
                string email = configSite.Where(a=>a.Name == "Send Email").FirstOrDefault().Value;
                _objOrder.ID = objOrder.ID;
                _objOrder.ResultId = objOrder.ResultId;
                // When several rows are flagged, only the first billing ID and the first shipping
                // ID are copied. The Address and ShippingAddress objects must be non-null for
                // these assignments.
                if (BillingAddressID.Count() > 0)
                {
                    _objOrder.Address.ID = BillingAddressID.FirstOrDefault().AddressID;
                }
                if (ShippingAddressID.Count() > 0)
                {
                    _objOrder.ShippingAddress.ID = ShippingAddressID.FirstOrDefault().AddressID;
                }
                
                if (objOrder.ID > 0)
                {
                    GetOrderDetailsByID(objOrder.ID, userId);
                }
            }
            // The caller's order is returned, not objOrder. If the DataSet fails validation, it
            // comes back unchanged apart from IsNabcofunctinality.
            return _objOrder;
        }

    }
}
