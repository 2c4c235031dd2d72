/*
 * Turns a placed order into data for other systems and keeps its coupon discounts in step.
 * CreateOrderFile asks the ERP service client for the customer's name and contact, then writes a
 * pair of tab-separated files, a header and its lines, for each stock location that holds a
 * nonzero quantity. The private serializers build XML fragments for the order, its products,
 * addresses, payment, customer and coupon IDs; free-text values pass through EscapeXml, while
 * numbers and booleans go in as formatted. ApplyCoupon and DeleteCoupon clear all discounts and
 * rerun ApplyDiscountForProducts. They then hand the rebuilt coupon set to ApplyPromotions and
 * return a status message with the resulting order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;
using RenreBex.BO;
using Promotion = RenreBex.BO.Promotion;
using RenreBex.Common;
using RenreBex.DAL;
using RenreBex.BLL.OrderHelper;
using RenreBex.Promotions;

namespace RenreBex.BLL
{
    public partial class Orders
    {
        /// <summary>
        /// Writes one "WOH_" header file and one "WOL_" lines file per location that has at least
        /// one written line, naming each pair by customer account, order ID, a running index and
        /// the current time. The order's shipping address, payment, customer, products and shipping
        /// method are read without null checks, so they must all be set.
        /// </summary>
        public void CreateOrderFile(RenreBex.BO.Order _objOrder, RenreBex.BO.SiteSetting[] _objSiteSettings, string emailID)
        {
            BO.Address ShippingAddress = _objOrder.ShippingAddress;
            int OrderID = _objOrder.ID;
            string PONumber = _objOrder.Payment.PONumber;
            string CustomerID = Utility.ToString(_objOrder.Customer.AccountNo);
            // A site setting named "DealerName" must exist; if none matches, FirstOrDefault yields
            // null and reading Value throws before any file is written.
            string DealerName = _objSiteSettings.Where(s => s.Name == "DealerName").FirstOrDefault().Value;
            P21PriceServiceReference.P21ERPServiceClient client = new P21PriceServiceReference.P21ERPServiceClient();
            // The same client is reused for the whole method and closed at the end. The returned
            // resultobj supplies the company name and contact ID, which go into every header row.
            P21ERPService.ResultOfCustomerNGhTJ_P8K CustomerInformation =  client.CheckCustomer_code(_objOrder.Customer.AccountNo,"CS",null,null);
            string CompanyName =  CustomerInformation.resultobj.customer_name;
            string ContactID = Convert.ToString(CustomerInformation.resultobj.contact_id);

            // Collects a location ID once per product holding a nonzero quantity there, so IDs
            // repeat here; Distinct below makes each location produce one file pair.
            List<int> LocationIds = new List<int>();
            foreach (RenreBex.BO.Product product in _objOrder.Products)
            {
                foreach (RenreBex.BO.Location location in product.LocationQuatities)
                {
                    if (location.Quantity != 0)
                    {
                        LocationIds.Add(location.ID);
                    }
                }
            }
            // Starts at 1 and advances only when a file pair is written, so indices stay
            // consecutive across written pairs even if some locations produce none.
            int iWriteIndex = 1;
            foreach (int locationid in LocationIds.Distinct())
            {
                string orderLinesData = "";
                string orderHeaderData = "";
                int ProductLoop = 1;

                List<BO.Product> lstProduct = new List<BO.Product>();

                bool createFile = false;
                foreach (BO.Product current_product in _objOrder.Products)
                {
                    // Keeps only products with a nonzero quantity at this location, in the order's
                    // product order, so line numbers follow that order.
                    if (current_product.LocationQuatities.Where(x => (x.ID == locationid) && x.Quantity != 0).Count() > 0 )
                        lstProduct.Add(current_product);
                }

                foreach (BO.Product product in lstProduct)
                {
                    // Takes item number, unit and price from the first order product with the same
                    // ID. The product in hand also comes from the order, so the two are the same
                    // object unless IDs repeat.
                    BO.Product productDetail = _objOrder.Products.Where(x=> x.ID == product.ID ).FirstOrDefault();
                    // Checks the product's overall quantity as well; a product skipped here still
                    // advances ProductLoop, so the written line numbers can have gaps.
                    if (product.Quantity != 0)
                    {

                        // Each line row is tab-separated: a leading 1, the line number, the item
                        // number, the quantity at this location, the unit name (empty if UOM is
                        // null), the price with two decimals, then fixed empty columns with a
                        // single N. Each row ends in CRLF.
                        orderLinesData = orderLinesData + "1" + "\t" + ProductLoop + "\t" + productDetail.ItemNo + "\t" +
                            product.LocationQuatities.Where(x => x.ID == locationid).FirstOrDefault().Quantity + "\t" + productDetail.UOM?.Name + "\t" +
                            productDetail.Price.ToString("0.00") + "\t\t\t\t\t\t\t\t\t\t\tN\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\r\n";
                        // The header file is written only when at least one line was added, so a
                        // location whose products all have zero overall quantity produces no
                        // files.
                        createFile = true;
                    }
                    ProductLoop++;
                }

                if (createFile)
                {
                    // Builds one header row of tab-separated columns in fixed positions: customer
                    // and company, dealer, this location, PO number, contact, a fixed "NABCOWEB"
                    // tag, the shipping address parts, the shipping method ID, the email and the
                    // phone. Adding or removing a tab shifts every later column.
                    orderHeaderData = "1" + "\t" + CustomerID + "\t" + CompanyName + "\t" + DealerName + "\t" + locationid + "\t" + PONumber + "\t" + ContactID +
                                     "\t\t" + "NABCOWEB" + "\t\t\t\t\t" + "N" + "\t" + CustomerID + "\t" + CompanyName + "\t" +
                                        ShippingAddress.AddressInfo + "\t\t" + ShippingAddress.CityName + "\t" + ShippingAddress.State.Name + "\t" +
                                        ShippingAddress.ZipCode + "\t" + ShippingAddress.Country.Name + "\t\t" + _objOrder.ShippingMethod.ID + "\t\t\t\t" +
                                        " \t\t\t" + "N" + "\t\t\t\t\t\t" + "N" + "\t\t\t\t\t\t\t" + emailID + "\t\t" + ShippingAddress.PhoneNumber + "\t\t\t\t\t\t";

                    // Joins month, day, year, hour, minute and second with no separators or zero
                    // padding, so the length of this part varies from one moment to another.
                    string OrderFileDateandTIme = string.Concat(new string[]{DateTime.Now.Month.ToString(),DateTime.Now.Day.ToString(),DateTime.Now.Year.ToString(),
                DateTime.Now.Hour.ToString(),DateTime.Now.Minute.ToString(),DateTime.Now.Second.ToString()});

                    // Header and lines share every name part except the prefix. This lets the two
                    // files of one location be matched by name, and the running index keeps pairs
                    // from different locations apart.
                    OrderFileHelper.CreateOrderFile("WOH_" + CustomerID + "_" + OrderID + "_" + iWriteIndex + "_" + OrderFileDateandTIme, orderHeaderData, _objSiteSettings);
                    OrderFileHelper.CreateOrderFile("WOL_" + CustomerID + "_" + OrderID + "_" + iWriteIndex + "_" + OrderFileDateandTIme, orderLinesData, _objSiteSettings);

                    iWriteIndex++;//for creating order file seperately for each warehouse

                    orderLinesData = "";
                }
            }
            // Runs after the loop, so the service client stays open while files are written. An
            // exception earlier in the method leaves this line unreached.
            client.CloseOrAbort();
        }

        /// <summary>
        /// Writes a flat Payment element. Only the PO number is escaped, and Type must be non-null
        /// because its ID is read directly.
        /// </summary>
        private string SerializePaymenttoXML(Payment payment)
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat("<Payment>");
            result.AppendFormat("<ID>{0}</ID>", payment.ID);
            result.AppendFormat("<PONumber>{0}</PONumber>", EscapeXml(payment.PONumber));
            result.AppendFormat("<PaymentTypeID>{0}</PaymentTypeID>", payment.Type.ID);            
            result.AppendFormat("</Payment>");
            return result.ToString();
        }

        private static string EscapeXml(object value)
        {
            // A null value stays null, and AppendFormat writes a null argument as an empty string,
            // so the element comes out empty. Other values are turned into strings, and the five
            // XML special characters are replaced with entities.
            return value == null ? null : SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// Returns null rather than an empty element when no customer is given. IsGuest is written
        /// through Boolean formatting, so it appears as True or False.
        /// </summary>
        private string SerializeCustomerToXml(RenreBex.BO.Customer.Detail objCustomer)
        {
            if (objCustomer != null)
            {
                StringBuilder result = new StringBuilder();

                result.AppendFormat("<Customer>");
                result.AppendFormat("<Id>{0}</Id>", objCustomer.ID);
                result.AppendFormat("<IsGuest>{0}</IsGuest>", objCustomer.IsGuest);
                result.AppendFormat("<EmailId>{0}</EmailId>", EscapeXml(objCustomer.EmailID));
                result.AppendFormat("</Customer>");

                return result.ToString();
            }
            return null;
        }

        /// <summary>
        /// Writes only the dictionary keys, which are coupon IDs; the coupon codes held as values
        /// are left out. An empty dictionary gives an OrderCoupon element with no children, and
        /// null gives null.
        /// </summary>
        private string SerializeCouponstoXML(Dictionary<int,string> information)
        {
            if (information != null)
            {
                StringBuilder result = new StringBuilder();
                result.AppendFormat("<OrderCoupon>");
                foreach (var list in information)
                {
                    result.AppendFormat("<coupon>");
                    result.AppendFormat("<ID>{0}</ID>", list.Key);
                    result.AppendFormat("</coupon>");
                }
                result.AppendFormat("</OrderCoupon>");
                return result.ToString();
            }
            return null;
        }

        /// <summary>
        /// When IsBillOrShip is true, only a BillingAddress taken from Address is written, and no
        /// ShippingAddress element appears. IsBillShip records which of the two layouts the reader
        /// should expect.
        /// </summary>
        private string SerializableAddresstoXML(Order _objOrder)
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat("<OrderAddress>");
            result.AppendFormat("<IsBillShip>{0}</IsBillShip>", _objOrder.IsBillOrShip);
            if (_objOrder.IsBillOrShip)
            {
                result.AppendFormat("<BillingAddress>");
                result.AppendFormat("<ID>{0}</ID>", _objOrder.Address.ID);
                result.AppendFormat("<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.Address.companyName));
                result.AppendFormat("<FirstName>{0}</FirstName>", EscapeXml(_objOrder.Address.FirstName));
                result.AppendFormat("<LastName>{0}</LastName>", EscapeXml(_objOrder.Address.LastName));
                result.AppendFormat("<Address>{0}</Address>", EscapeXml(_objOrder.Address.AddressInfo));
                // Country and State are written as IDs, not names, and both objects must be
                // non-null.
                result.AppendFormat("<Country>{0}</Country>", _objOrder.Address.Country.ID);
                result.AppendFormat("<State>{0}</State>", _objOrder.Address.State.ID);
                result.AppendFormat("<City>{0}</City>", EscapeXml(_objOrder.Address.CityName));
                result.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.Address.ZipCode));
                result.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.Address.PhoneNumber));
                result.AppendFormat("<Fax>{0}</Fax>", EscapeXml(_objOrder.Address.Fax));
                result.AppendFormat("<IsBill>{0}</IsBill>", _objOrder.Address.IsBilling);
                result.AppendFormat("<IsShip>{0}</IsShip>", _objOrder.Address.IsShipping);
                result.AppendFormat("<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.Address.NotificationEmail));
                result.AppendFormat("</BillingAddress>");
            }
            else
            {
                // Otherwise both billing and shipping elements are written. With the Landavex flag
                // set, the billing block is built from the shipping address with ID 0 and fixed
                // IsBill true / IsShip false.
                if (_objOrder.IsNabcofunctinality == false)
                {
                    result.AppendFormat("<BillingAddress>");
                    result.AppendFormat("<ID>{0}</ID>", _objOrder.Address.ID);
                    result.AppendFormat("<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.Address.companyName));
                    result.AppendFormat("<FirstName>{0}</FirstName>", EscapeXml(_objOrder.Address.FirstName));
                    result.AppendFormat("<LastName>{0}</LastName>", EscapeXml(_objOrder.Address.LastName));
                    result.AppendFormat("<Address>{0}</Address>", EscapeXml(_objOrder.Address.AddressInfo));
                    result.AppendFormat("<Country>{0}</Country>", _objOrder.Address.Country.ID);
                    result.AppendFormat("<State>{0}</State>", _objOrder.Address.State.ID);
                    result.AppendFormat("<City>{0}</City>", EscapeXml(_objOrder.Address.CityName));
                    result.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.Address.ZipCode));
                    result.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.Address.PhoneNumber));
                    result.AppendFormat("<Fax>{0}</Fax>", EscapeXml(_objOrder.Address.Fax));
                    result.AppendFormat("<IsBill>{0}</IsBill>", _objOrder.Address.IsBilling);
                    result.AppendFormat("<IsShip>{0}</IsShip>", _objOrder.Address.IsShipping);
                    result.AppendFormat("<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.Address.NotificationEmail));
                    result.AppendFormat("</BillingAddress>");
                }
                else
                {
                    result.AppendFormat("<BillingAddress>");
                    result.AppendFormat("<ID>{0}</ID>", 0);
                    result.AppendFormat("<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.ShippingAddress.companyName));
                    result.AppendFormat("<FirstName>{0}</FirstName>", EscapeXml(_objOrder.ShippingAddress.FirstName));
                    result.AppendFormat("<LastName>{0}</LastName>", EscapeXml(_objOrder.ShippingAddress.LastName));
                    result.AppendFormat("<Address>{0}</Address>", EscapeXml(_objOrder.ShippingAddress.AddressInfo));
                    result.AppendFormat("<Country>{0}</Country>", _objOrder.ShippingAddress.Country.ID);
                    result.AppendFormat("<State>{0}</State>", _objOrder.ShippingAddress.State.ID);
                    result.AppendFormat("<City>{0}</City>", EscapeXml(_objOrder.ShippingAddress.CityName));
                    result.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.ShippingAddress.ZipCode));
                    result.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.ShippingAddress.PhoneNumber));
                    result.AppendFormat("<Fax>{0}</Fax>", EscapeXml(_objOrder.ShippingAddress.Fax));
                    result.AppendFormat("<IsBill>{0}</IsBill>", true);
                    result.AppendFormat("<IsShip>{0}</IsShip>", false);
                    result.AppendFormat("<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.ShippingAddress.NotificationEmail));
                    result.AppendFormat("</BillingAddress>");
                }
                // The shipping block is written in both else cases and always keeps the shipping
                // address's own ID and IsBill/IsShip flags.
                result.AppendFormat("<ShippingAddress>");
                result.AppendFormat("<ID>{0}</ID>", _objOrder.ShippingAddress.ID);
                result.AppendFormat("<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.ShippingAddress.companyName));
                result.AppendFormat("<FirstName>{0}</FirstName>", EscapeXml(_objOrder.ShippingAddress.FirstName));
                result.AppendFormat("<LastName>{0}</LastName>", EscapeXml(_objOrder.ShippingAddress.LastName));
                result.AppendFormat("<Address>{0}</Address>", EscapeXml(_objOrder.ShippingAddress.AddressInfo));
                result.AppendFormat("<Country>{0}</Country>", _objOrder.ShippingAddress.Country.ID);
                result.AppendFormat("<State>{0}</State>", _objOrder.ShippingAddress.State.ID);
                result.AppendFormat("<City>{0}</City>", EscapeXml(_objOrder.ShippingAddress.CityName));
                result.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.ShippingAddress.ZipCode));
                result.AppendFormat("<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.ShippingAddress.PhoneNumber));
                result.AppendFormat("<Fax>{0}</Fax>", EscapeXml(_objOrder.ShippingAddress.Fax));
                result.AppendFormat("<IsBill>{0}</IsBill>", _objOrder.ShippingAddress.IsBilling);
                result.AppendFormat("<IsShip>{0}</IsShip>", _objOrder.ShippingAddress.IsShipping);
                result.AppendFormat("<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.ShippingAddress.NotificationEmail));
                result.AppendFormat("</ShippingAddress>");
            }
            result.AppendFormat("</OrderAddress>");
            return result.ToString();

        }

        /// <summary>
        /// Writes one Product element per array entry, in array order. UOM is read without a null
        /// check, so every product needs one. Prices, totals and quantities are formatted with the
        /// current culture.
        /// </summary>
        private string SerializableOrderProductstoXMl(BO.Product[] _objProducts, bool nabcofunctionality)
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat("<OrderProducts>");
            for (int L = 0; L < _objProducts.Length; L++)
            {
                result.AppendFormat("<Product>");
                result.AppendFormat("<ID>{0}</ID>", _objProducts[L].ID);
                result.AppendFormat("<OriginalPrice>{0}</OriginalPrice>", _objProducts[L].Price);
                result.AppendFormat("<CustomPrice>{0}</CustomPrice>", _objProducts[L].CustomPrice);
                result.AppendFormat("<Qty>{0}</Qty>", _objProducts[L].Quantity);
                result.AppendFormat("<Uom>{0}</Uom>", EscapeXml(_objProducts[L].UOM.Name));
                result.AppendFormat("<Discount>{0}</Discount>", _objProducts[L].Discount);
                result.AppendFormat("<Tax>{0}</Tax>", _objProducts[L].Tax);
                result.AppendFormat("<Subtotal>{0}</Subtotal>", _objProducts[L].SubTotal);
                result.AppendFormat("<GrandTotal>{0}</GrandTotal>", _objProducts[L].GrandTotal);
                result.AppendFormat("<SpecialNotes>{0}</SpecialNotes>", EscapeXml(_objProducts[L].SpecialNotes));
                // Location rows are added only when the flag is set and the product has a location
                // array. Unlike the order files, entries with zero quantity are included, and each
                // row repeats the product ID.
                if (nabcofunctionality)
                {
                    if (_objProducts[L].LocationQuatities != null)
                    {
                        for (int LC = 0; LC < _objProducts[L].LocationQuatities.Length; LC++)
                        {
                            result.AppendFormat("<LocationQuantities>");
                            result.AppendFormat("<ProductID>{0}</ProductID>", _objProducts[L].ID);
                            result.AppendFormat("<LocationId>{0}</LocationId>", _objProducts[L].LocationQuatities[LC].ID);
                            result.AppendFormat("<Quantity>{0}</Quantity>", _objProducts[L].LocationQuatities[LC].Quantity);
                            result.AppendFormat("</LocationQuantities>");
                        }
                    }
                }
                result.AppendFormat("</Product>");
            }
            result.AppendFormat("</OrderProducts>");
            return result.ToString();

        }

        /// <summary>
        /// Writes the order header and totals. StatusID and ShippingMethod must be non-null, and
        /// DueDate uses default DateTime formatting under the current culture.
        /// </summary>
        private string SerializableOrdertoXMl(Order _objOrder)
        {
            StringBuilder result = new StringBuilder();
            result.AppendFormat("<Order>");
            result.AppendFormat("<ID>{0}</ID>", _objOrder.ID);
            result.AppendFormat("<Discount>{0}</Discount>", _objOrder.Discount);
            result.AppendFormat("<Tax>{0}</Tax>", _objOrder.Tax);
            result.AppendFormat("<SubTotal>{0}</SubTotal>", _objOrder.SubTotal);
            result.AppendFormat("<ShippingCharge>{0}</ShippingCharge>", _objOrder.ShippingCharge);
            result.AppendFormat("<HandlingCharge>{0}</HandlingCharge>", _objOrder.HandlingCharge);
            result.AppendFormat("<GrandTotal>{0}</GrandTotal>", _objOrder.Total);
            result.AppendFormat("<StatusID>{0}</StatusID>", _objOrder.StatusID.ID);
            // QuoteID is left out entirely when there is no quote, rather than written as an empty
            // element.
            if (_objOrder.Quote != null)
            {
                result.AppendFormat("<QuoteID>{0}</QuoteID>", _objOrder.Quote.ID);
            }
            result.AppendFormat("<IsActive>{0}</IsActive>", _objOrder.IsActive);
            result.AppendFormat("<IsDelete>{0}</IsDelete>", _objOrder.IsDelete);
            result.AppendFormat("<Comments>{0}</Comments>", EscapeXml(_objOrder.Comments));
            result.AppendFormat("<DueDate>{0}</DueDate>", _objOrder.DueDate);
            result.AppendFormat("<ShippingMethod>{0}</ShippingMethod>", _objOrder.ShippingMethod.ID);
            result.AppendFormat("<ShippingMethodName>{0}</ShippingMethodName>", EscapeXml(_objOrder.ShippingMethod.Name));
            // The element is named LandavexEnable but takes the IsNabcofunctinality flag, the same
            // flag that picks the billing block in the address serializer.
            result.AppendFormat("<LandavexEnable>{0}</LandavexEnable>", _objOrder.IsNabcofunctinality);

            result.AppendFormat("</Order>");
            return result.ToString();
        }

        /// <summary>
        /// Clears order and product discounts and free shipping first, so the recalculation starts
        /// from an undiscounted order without the removed coupon. The message is "Coupon Removed"
        /// whenever the method returns.
        /// </summary>
        public Tuple<string,Order>DeleteCoupon(Order objOrder,string couponcode,int userId)
        {
            objOrder.Discount = 0.00m;
            foreach (BO.Product product in objOrder.Products)
            {
                product.Discount = 0.00m;
                product.IsFreeShip = false;
            }
           // Matches the code case-insensitively by lowering both sides. If nothing matches,
           // FirstOrDefault returns a default pair whose key is 0, and Remove then deletes only a
           // coupon stored under key 0, if any.
           var result = objOrder.AppliedCoupons.Where(x=>x.Value.ToLower() == couponcode.ToLower());
           objOrder.AppliedCoupons.Remove(result.FirstOrDefault().Key);
           // Product-level discounts are recomputed before CalculateDiscount runs on the result,
           // so the order-level pass sees the refreshed product values.
           var productResult = ApplyDiscountForProducts(objOrder,userId);
           var resultOrder = ApplyPromotions.CalculateDiscount(productResult.Item2,userId);
           return new Tuple<string, Order>("Coupon Removed",resultOrder);
        }

        /// <summary>
        /// Returns the status message with the order produced by ApplyPromotions.ApplyCoupon. A
        /// found code takes its message from CheckAndAddCoupon, and a code that cannot be found
        /// gives "invalid CouponCode".
        /// </summary>
        public Tuple<string, Order> ApplyCoupon(Order objOrder, string couponcode,int userId)
        {
            decimal productCouponWiseDiscount = 0.00m;
            objOrder.Discount = 0.00m;
            string StatusMessage = string.Empty;
            foreach (BO.Product product in objOrder.Products)
            {
                product.Discount = 0.00m;
                product.IsFreeShip = false;
            }
            // A dictionary is created on first use, so both branches below can iterate
            // AppliedCoupons even for an order that has never had a coupon.
            if (objOrder.AppliedCoupons == null)
            {
                objOrder.AppliedCoupons = new Dictionary<int,string>();
            }
            var normalDiscountedProductInfo = ApplyDiscountForProducts(objOrder, userId);
            var objInfo = GetOrderedCouponByCustomer(normalDiscountedProductInfo.Item2.Customer.ID, couponcode, objOrder.ID,userId);
            // The count from the customer's earlier use of this code is copied onto the order
            // before the coupon is checked and added.
            normalDiscountedProductInfo.Item2.ActualCount = objInfo.ActualCount;
            RenreBex.BO.Promotion.Information list = null;
            // A null result means the lookup found no coupon row for this code and customer, and
            // it sends control to the else branch.
            RenreBex.BO.Promotion.Information lastapplycoupon = GetCouponDetailsByCouponCode(couponcode, normalDiscountedProductInfo.Item2.Customer.ID,userId);
            if (lastapplycoupon != null)
            {
                normalDiscountedProductInfo.Item2.ApplyCoupon = lastapplycoupon;
                // The found coupon is placed on ApplyCoupon so CheckAndAddCoupon can decide
                // whether to add it. That call's order, and its applied-coupon set, is used from
                // here on.
                Tuple<string, Order> addCoupon = CheckAndAddCoupon(normalDiscountedProductInfo.Item2, normalDiscountedProductInfo.Item2.Customer.ID,userId);
                addCoupon.Item2.lstCoupon = new List<BO.Promotion.Information>();

                // Reloads the full details of every applied code, the new one included, so the
                // promotion pass gets all coupons and not just the latest. A code whose lookup now
                // returns null adds a null entry.
                foreach (KeyValuePair<int, string> keyValuePair in addCoupon.Item2.AppliedCoupons)
                {
                    list = GetCouponDetailsByCouponCode(keyValuePair.Value, normalDiscountedProductInfo.Item2.Customer.ID,userId);
                    addCoupon.Item2.lstCoupon.Add(list);
                }
                addCoupon.Item2.Coupon = addCoupon.Item2.lstCoupon.ToArray();
                var result = ApplyPromotions.ApplyCoupon(addCoupon.Item2,userId);
                StatusMessage = addCoupon.Item1;
                foreach (var p in result.Item2.Products)
                {
                    productCouponWiseDiscount += p.Discount;
                }
                normalDiscountedProductInfo.Item2.Discount = result.Item2.Discount;
                return new Tuple<string, Order>(StatusMessage, result.Item2);

            }
            else
            {
                // The rejected code is not added, but discounts were cleared at the start, so the
                // coupons already applied are reloaded and reapplied to keep their discounts on
                // the order.
                normalDiscountedProductInfo.Item2.lstCoupon = new List<BO.Promotion.Information>();

                foreach (KeyValuePair<int, string> keyValuePair in normalDiscountedProductInfo.Item2.AppliedCoupons)
                {
                    list = GetCouponDetailsByCouponCode(keyValuePair.Value, normalDiscountedProductInfo.Item2.Customer.ID,userId);
                    normalDiscountedProductInfo.Item2.lstCoupon.Add(list);
                }

                normalDiscountedProductInfo.Item2.Coupon = normalDiscountedProductInfo.Item2.lstCoupon.ToArray();
                var result = ApplyPromotions.ApplyCoupon(normalDiscountedProductInfo.Item2,userId);
                StatusMessage = "invalid CouponCode";
                foreach (var p in result.Item2.Products)
                {
                    productCouponWiseDiscount += p.Discount;
                }
                normalDiscountedProductInfo.Item2.Discount = result.Item2.Discount;
                return new Tuple<string, Order>(StatusMessage, result.Item2);


            }

        }

        /// <summary>
        /// Reads a two-table result for the code: table 0 gives the coupon itself, and table 1
        /// gives its conditions. Returns null when table 0 is not accepted by ValidateDataTable.
        /// </summary>
        private RenreBex.BO.Promotion.Information GetCouponDetailsByCouponCode(string couponcode, int customerId,int userId)
        {
            RenreBex.BO.Promotion.Information objInfo = null;
            var couponInformation = objManager.GetCouponDetailsByCouponCode(couponcode, customerId,userId);
            if (Utility.ValidateDataTable(couponInformation.Tables[0]))
            {
                var dataTable = couponInformation.Tables[0];
                CDataRow dataRow = null;
                // Only the first row of table 0 is used; any further rows are ignored.
                dataRow = new CDataRow(dataTable.Rows[0]);
                objInfo = new RenreBex.BO.Promotion.Information(dataRow);
            }
            // The conditions are attached to the object built from table 0, so rows in table 1
            // need table 0 to have produced one. Otherwise objInfo is null when lstConditions is
            // set, and that throws.
            if (Utility.ValidateDataTable(couponInformation.Tables[1]))
            {
                Promotion.Condition[] objCondition = null;
                var dataTable = couponInformation.Tables[1];
                var numberOfRows = dataTable.Rows.Count;
                objCondition = new RenreBex.BO.Promotion.Condition[numberOfRows];
                CDataRow dataRow = null;
                // One Condition per row, in row order, filling an array sized from the row count
                // before it is turned into a list.
                for (int i = 0; i < (numberOfRows); i++)
                {
                    dataRow = new CDataRow(dataTable.Rows[i]);
                    objCondition[i] = new Promotion.Condition(dataRow);
                }
                objInfo.lstConditions = objCondition.ToList();
            }
            return objInfo;
        }



    }
}
