/*
 * Order-side business logic that turns data-access DataSets into business objects: product search
 * for order entry, payment and shipping method lists, paged status and tracking histories, and
 * tracking-number and status updates that email the customer. Most readers call a method on the
 * shared objManager, check the returned DataSet, and wrap each row of table 0 in a CDataRow to
 * build the matching BO object. The paged readers take the total record count from the first cell
 * of table 1. Site settings loaded through objCustomerBLL decide whether P21 price,
 * dealer-location and mail steps run. Tracking updates reach the data layer as XML fragments built
 * by the private serializers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;
using System.Data;
using RenreBex.DAL;
using RenreBex.Promotions;
using System.Net.Mail;
using System.Xml.XPath;
using RenreBex.BLL.P21PriceServiceReference;

namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// Data-access object shared by every method here that reads or writes order data.
        /// </summary>
        private RenreBex.DAL.Orders objManager = new RenreBex.DAL.Orders();
        /// <summary>
        /// Used only to load site settings, which switch the P21, dealer and email behaviour.
        /// </summary>
        private Customer objCustomerBLL = new Customer();
        private CommonClass objSendmail = new CommonClass();
        private Coupons ApplyPromotions = new Coupons();

        /// <summary>
        /// Wraps one ID in an Order element; for orderID 42 the result is
        /// "&lt;Order&gt;&lt;ID&gt;42&lt;/ID&gt;&lt;/Order&gt;".
        /// </summary>
        private string SerializeOrderIDToXml(int orderID)
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat(@"<Order>");
            result.AppendFormat(@"<ID>{0}</ID>", orderID);
            result.AppendFormat(@"</Order>");
            return result.ToString();
        }
        /// <summary>
        /// Table 0 of the search result holds one row per product, attribute and supplier
        /// combination; table 1, when it has rows, holds the customer's default location and
        /// account used for the P21 price lookup. Products are grouped by ID, optionally priced and
        /// stocked from P21, then filtered by the dealer flag or by price rules.
        /// </summary>
        public RenreBex.BO.Product[] GetProductSearchForOrders(string typename, string typeValue, string searchText, int orderid, int _userId, string filter,int customerID)
        {
            RenreBex.BO.Product[] lstProduct = null;
            RenreBex.BO.Product[] lstFinalResult = null;
            RenreBex.BO.Customer.Detail customer = null;
            List<RenreBex.BO.Product> filterlist = new List<RenreBex.BO.Product>();
            DataSet ds = objManager.GetProductSearchForOrders(typename, typeValue, searchText, orderid, _userId, filter, customerID);
            bool isdilerenble = false;
            bool isP21PriceEnable=false;
            P21ERPServiceClient p21priceservice = new P21ERPServiceClient();
            RenreBex.BO.SiteSetting[] objSetting = objCustomerBLL.ConfigurationGetSiteSettings();
            // These three settings are read once per search: the dealer name is passed to P21, and
            // the two flags choose between the P21 and dealer paths.
            string dealerName = objSetting.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            isdilerenble = Utility.ToBool(objSetting.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            isP21PriceEnable = Utility.ToBool(objSetting.Where(x => x.Name == "IsP21PriceEnable").FirstOrDefault().Value);
            // Only the first row of table 1 is used; with no rows, customer stays null and the P21
            // lookup below is skipped for every product.
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dtDefaultLocationDetails = ds.Tables[1];
                CDataRow dataRow = null;
                dataRow = new CDataRow(dtDefaultLocationDetails.Rows[0]);
                customer = new RenreBex.BO.Customer.Detail(dataRow);
            }
            if (Utility.ValidateDataSet(ds))
            {
                RenreBex.BO.Product[] objlist = null;
                DataTable dt = ds.Tables[0];
                int rows = dt.Rows.Count;
                CDataRow dr = null;
                objlist = new RenreBex.BO.Product[rows];
                for (int i = 0; i < rows; i++)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    objlist[i] = new RenreBex.BO.Product(dr);
                    objlist[i].ProductAttribute = new RenreBex.BO.ProductAttribute(dr);
                    objlist[i].Suplier = new RenreBex.BO.Supplier(dr);
                }
                // Collapses rows sharing a product ID into one product. For example, three rows
                // for ID 7 carrying the colour, size and price attributes give one product whose
                // ProductAttributes and lstSupplier each hold three entries, while ItemNo and
                // IsShowProductPrice come from the first of those rows.
                var grp=objlist.GroupBy(x=>new{x.ID});
                foreach(var item in grp)
                {
                    filterlist.Add(item.Select(x=> new RenreBex.BO.Product
                    {
                        ID=x.ID,
                        ItemNo=x.ItemNo,
                        ProductAttributes=item.Select(y=>y.ProductAttribute).ToList(),
                        lstSupplier=item.Select(y=>y.Suplier).ToList(),
                        IsShowProductPrice = x.IsShowProductPrice
                    }).FirstOrDefault());
                }
                lstProduct = filterlist.ToArray();
                decimal price = 0.00m;
                foreach (RenreBex.BO.Product i in lstProduct)
                {
                    // Finds the grouped entry with the same ID; IDs are unique after grouping, so
                    // at most one matches.
                    RenreBex.BO.Product filterobj = filterlist.Where(x => x.ID == i.ID).FirstOrDefault();
                    if (filterobj != null)
                    {
                        i.ItemNo = filterobj.ItemNo;
                        i.ProductAttributes = filterobj.ProductAttributes;
                        if (isP21PriceEnable && customer != null)
                        {
                            // One P21 call per product, so search time grows with the number of
                            // distinct products returned.
                            var result = p21priceservice.Get_Product_Detail(i.ItemNo, "", customer.DefaultLocation, customer.AccountNo, dealerName, "", "1", "PUQ", null, null);

                            if (result.errorMessage == null)
                            {
                                if (isP21PriceEnable)
                                {
                                    // Only the first result object is read, for the price, the
                                    // units of measure and the per-location quantities alike.
                                    price = result.resultobj.FirstOrDefault().price;
                                    i.Price = price;
                                }
                                // Each P21 unit becomes a UOM with its name and unit size,
                                // replacing any units already on the product.
                                List<RenreBex.BO.UOM> lstUOM = new List<BO.UOM>();
                                for (int j = 0; j < result.resultobj.FirstOrDefault().UOM.Count(); j++)
                                {
                                    RenreBex.BO.UOM objUOM = new BO.UOM();
                                    objUOM.Name = result.resultobj.FirstOrDefault().UOM[j].uom;
                                    objUOM.Quatity = result.resultobj.FirstOrDefault().UOM[j].unit_size;
                                    lstUOM.Add(objUOM);
                                }
                                i.UOMs = lstUOM;
                            }
                            if (Utility.ToBool(isdilerenble))
                            {
                                if (result.errorMessage == null)
                                {
                                    // Only locations with a non-zero quantity are kept, each with
                                    // an ordered quantity of 1, before GetStoreLocations resolves
                                    // them.
                                    List<RenreBex.BO.Location> locationlist = new List<RenreBex.BO.Location>();
                                    for (int j = 0; j < result.resultobj.FirstOrDefault().qty.Count(); j++)
                                    {
                                        if (result.resultobj.FirstOrDefault().qty[j].qty != 0)
                                        {
                                            Location detail = new Location();
                                            detail.ID = result.resultobj.FirstOrDefault().qty[j].location_id;
                                            detail.AvailableQty = result.resultobj.FirstOrDefault().qty[j].qty;
                                            detail.Quantity = 1;
                                            locationlist.Add(detail);
                                        }
                                    }
                                    i.LocationQuatities = GetStoreLocations(locationlist);
                                    // An empty location list is turned into null so that the
                                    // dealer filter below drops the product.
                                    if (i.LocationQuatities.Count() == 0)
                                        i.LocationQuatities = null;
                                }
                                lstFinalResult = lstProduct.Where(s => s.LocationQuatities != null).ToArray();
                            }
                            else
                                lstFinalResult = lstProduct;
                        }
                    }
                }
                // After the loop, the final list is chosen again by the dealer flag: with dealer
                // mode on, only products that got locations survive; otherwise every grouped
                // product is returned.
                if (isdilerenble)
                {
                    lstFinalResult = lstProduct.Where(s => s.LocationQuatities != null).ToArray();
                }
                else
                {
                    lstFinalResult = lstProduct.ToArray();
                }
            }
            if (!isdilerenble)
            {
                // The first product's IsShowProductPrice decides for the whole list. When it is
                // false, a product is kept only if it has an attribute named "price" (any case)
                // whose NumericValues text is not exactly "0.00".
                bool isShowProductPrice = false;
                if (lstFinalResult != null && lstFinalResult.Count() > 0)
                {
                    isShowProductPrice = lstFinalResult.FirstOrDefault().IsShowProductPrice;
                    if (!isShowProductPrice)
                    { 
                        lstFinalResult = lstFinalResult.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0.00")).ToArray();
                    }
                }
            }
            // In dealer mode, products whose Price is 0.00 are removed as well.
            if (isdilerenble && lstFinalResult != null)
            {
                lstFinalResult = lstFinalResult.Where(s => s.Price != 0.00m).ToArray();
            }
            // Closes the P21 client before returning; this line is not reached if any earlier step
            // throws.
            p21priceservice.CloseOrAbort();
            return lstFinalResult;
        }

        /// <summary>
        /// Returns null, not an empty array, when the DataSet fails validation.
        /// </summary>
        public RenreBex.BO.PaymentType[] GetAllPaymentMethods(int userId, string filter)
        {
            RenreBex.BO.PaymentType[] objPayment = null;
            DataSet ds = objManager.GetAllPaymentMethods(userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int rows = dt.Rows.Count;
                CDataRow dr = null;
                objPayment = new RenreBex.BO.PaymentType[rows];
                for (int i = 0; i < rows; i++)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    objPayment[i] = new PaymentType(dr);
                }
            }
            return objPayment;

        }

        /// <summary>
        /// isorder is passed unchanged to the data layer along with the paging settings; the grid's
        /// TotalRecordCount comes from the first cell of table 1, not from the number of rows in
        /// table 0.
        /// </summary>
        public CustomGrid GetOrderStatusHistory(int id,int isorder, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid objCustomGrid = null;
            DataSet ds = objManager.GetOrderStatusHistory(id, isorder, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int rows = dt.Rows.Count;
                Status[] objStatus = new Status[rows];
                CDataRow dr = null;
                for (int i = 0; i < rows; i++)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    objStatus[i] = new Status(dr);
                }
                objCustomGrid.Status = objStatus;
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;
        }
        /// <summary>
        /// Saves per-product tracking numbers and carriers, then emails a shipment notice built
        /// from a freshly loaded copy of the order. The returned order is built from the first row
        /// of the update result, not from that reloaded copy, and null comes back when the update
        /// returns no rows.
        /// </summary>
        public RenreBex.BO.Order UpdateShippingandTrackingNo(RenreBex.BO.Order _objOrder, RenreBex.BO.Product[] objProduct, int userId)
        {
            RenreBex.BO.Order objOrder = null;
            string xml = SerializableOrderTrackingNo(objProduct);
            var result = objManager.UpdateShippingandTrackingNo(_objOrder.ID, xml, userId);
            if (Utility.ValidateDataTable(result.Tables[0]))
            {
                RenreBex.BO.Order objorder = GetOrderDetailsByID(_objOrder.ID,userId);
                DataTable dt = result.Tables[0];
                CDataRow dr = new CDataRow(dt.Rows[0]);
                objOrder = new RenreBex.BO.Order(dr);
                if (objorder != null)
                {
                    // OrderProductTrackingCount is true only when the shipment covers as many
                    // products as the order has, so the mail can tell a full shipment from a
                    // partial one.
                    objorder.OrderProductTrackingCount = false;
                    // The mail shows one tracking number, taken from the first product of the
                    // caller's order, not from objProduct.
                    objorder.TrackingNo = Utility.ToString(_objOrder.Products.FirstOrDefault().ShippingTrackingNumber.TrackingNo);
                    if (objorder.Products.Count() == objProduct.Count())
                    {
                        objorder.OrderProductTrackingCount = true;
                    }
                    else
                    {
                        // For a partial shipment, the order's products are narrowed to those whose
                        // IDs appear in objProduct, and the totals are recomputed over them. For
                        // example, shipped subtotals of 50 and 30 with discounts of 5 and 0 give
                        // SubTotal 80, Discount 5 and Total 75.
                        objorder.Products = objorder.Products.Join(objProduct, x => x.ID, y => y.ID, (x, y) => x).ToArray();
                        if (objorder.Products != null)
                        {
                            decimal subtotal = 0.0m;
                            decimal discount = 0.0m;
                            decimal total = 0.0m;
                            for (int i = 0; i < objorder.Products.Length; i++)
                            {
                                subtotal = subtotal + objorder.Products[i].SubTotal;
                                discount = discount + objorder.Products[i].Discount;
                            }
                            total = subtotal - discount;
                            objorder.SubTotal = subtotal;
                            objorder.Discount = discount;
                            objorder.Total = total;
                        }
                    }
                }
                RenreBex.BO.SiteSetting[] objSetting = objCustomerBLL.ConfigurationGetSiteSettings();
                string sendmail = objSetting.Where(a => a.Name == "Send Email").FirstOrDefault().Value;
                // The shipment mail is sent only when the "Send Email" setting holds the text "0";
                // any other value skips it.
                if (sendmail == "0")
                    objSendmail.SendMail("New Shipment", _objOrder.Customer.EmailID, objorder, "New Shipment", userId);
            }
            return objOrder;
        }
        /// <summary>
        /// Produces one ProductShippingTracking fragment per product, with no enclosing root
        /// element; an empty array gives an empty string. The carrier ID is the ID of the product's
        /// ShippingTrackingNumber.
        /// </summary>
        private string SerializableOrderTrackingNo(RenreBex.BO.Product[] objProduct)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < objProduct.Length; i++)
            {
                result.AppendFormat(@"<ProductShippingTracking>");
                result.AppendFormat(@"<ProductID>{0}</ProductID>", objProduct[i].ID);
                result.AppendFormat(@"<TrackingNo>{0}</TrackingNo>", objProduct[i].ShippingTrackingNumber.TrackingNo);
                result.AppendFormat(@"<CarrierId>{0}</CarrierId>", objProduct[i].ShippingTrackingNumber.ID);
                result.AppendFormat(@"</ProductShippingTracking>");
            }
            return result.ToString();
        }

        /// <summary>
        /// Fetches shipping methods, not payment methods, from the P21 service and maps each
        /// shipping_id and shipping_name pair to a ShippingMethod. A null result list gives an
        /// empty array rather than null.
        /// </summary>
        public RenreBex.BO.ShippingMethod[] GetAllPaymentP21ServiceMethods(int userId, string filter)
        {
            RenreBex.BO.ShippingMethod[] arrShippingMethods = null;
            P21ERPServiceClient p21priceservice = new P21ERPServiceClient();
            var result = p21priceservice.Get_shipping_Method(null, null);
            List<RenreBex.BO.ShippingMethod> lstShippingMethods = new List<RenreBex.BO.ShippingMethod>();
            if (result.resultobj != null)
            {
                for (int index = 0; index < result.resultobj.Count(); index++)
                {
                    RenreBex.BO.ShippingMethod objShippingMethod = new ShippingMethod();
                    objShippingMethod.ID = result.resultobj[index].shipping_id;
                    objShippingMethod.Name = result.resultobj[index].shipping_name;
                    lstShippingMethods.Add(objShippingMethod);
                }
            }
            arrShippingMethods = lstShippingMethods.ToArray();
            p21priceservice.CloseOrAbort();
            return arrShippingMethods;
        }

        /// <summary>
        /// The status change is written first, and the order is then reloaded, so the cancel mail
        /// reflects the saved state. Mail is sent only when the "Send Email" setting is "0".
        /// </summary>
        public RenreBex.BO.Order ChangeOrderStatus(RenreBex.BO.Order _objOrder, int userID)
        {
            RenreBex.BO.Order objOrder = null;
            objManager.ChangeOrderStatus(_objOrder, userID);
            RenreBex.BO.SiteSetting[] objSetting = objCustomerBLL.ConfigurationGetSiteSettings();
            string sendmail = objSetting.Where(a => a.Name == "Send Email").FirstOrDefault().Value;
            RenreBex.BO.Order objorder = GetOrderDetailsByID(_objOrder.ID,userID);
            if (sendmail == "0")
                objSendmail.SendMail("NewOrderCancelTemplate", _objOrder.Customer.EmailID, objorder, "ordercancel", userID);
            return objOrder;
        }

        /// <summary>
        /// Same paging pattern as the status history, but each row of table 0 becomes a Product
        /// carrying its tracking data.
        /// </summary>
        public CustomGrid GetAllTrackingByOrderId(int _orderId, PageingSorting objPage, int userId, string filter)
        {

            CustomGrid objCustomGrid = null;
            DataSet ds = objManager.GetAllTrackingByOrderId(_orderId, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                objCustomGrid = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int rows = dt.Rows.Count;
                RenreBex.BO.Product[] objProduct = new RenreBex.BO.Product[rows];
                CDataRow dr = null;
                for (int i = 0; i < rows; i++)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    objProduct[i] = new RenreBex.BO.Product(dr);
                }
                objCustomGrid.Products = objProduct;
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);

            }
            return objCustomGrid;
        }
        /// <summary>
        /// A null or empty array gives an empty string; otherwise each category ID is wrapped in
        /// its own Category element, with no enclosing root element.
        /// </summary>
        private string SerializeCategories(BO.Category[] objcat)
        {
            StringBuilder result = new StringBuilder();
            if (objcat != null)
            {
                for (int i = 0; i < objcat.Length; i++)
                {
                    result.AppendFormat(@"<Category>");
                    result.AppendFormat(@"<ID>{0}</ID>", objcat[i].ID);
                    result.AppendFormat(@"</Category>");
                }

            }
            return result.ToString();
        }
    }
}
