using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL.DealerPortal
{
    public class Order
    {
        /// <summary>
        /// Data-layer gateway for this class. Every read, save and delete below goes through it.
        /// The DataSets it returns are read by table position, so each method's table indexes must
        /// match the tables the matching data-layer call produces. Adding or reordering a table on
        /// that side shifts every later index read here.
        /// </summary>
        RenreBex.DAL.DealerPortal.Order objManager = new RenreBex.DAL.DealerPortal.Order();
        /// <summary>
        /// Used only to call ConfigurationGetSiteSettings. Those settings supply the DealerName and
        /// IsEnableLandavexFunctinality values that the quote pricing, quote save and discount
        /// methods look up by name.
        /// </summary>
        Customer objCustomerBLL = new Customer();
        /// <summary>
        /// Promotion engine shared by the coupon methods. ApplyCoupon applies the order's whole
        /// coupon list, and CalculateDiscount recomputes discounts after a coupon is removed. Each
        /// returns the order that the caller then receives.
        /// </summary>
        RenreBex.Promotions.Coupons ApplyPromotions = new RenreBex.Promotions.Coupons();

        #region Manage Dealer Orders
        /// <summary>
        /// Fills the order management grid one page at a time. Each row of table 0 becomes a
        /// Website that carries its own Order, and both are built from the same row, so the query
        /// must return website and order columns side by side.
        /// </summary>
        public CustomGrid GetManageDealerOrder(int websiteid, PageingSorting objPage, int userId, string filter)
        {
            // Stays null when the query returns nothing, so callers must handle a null grid.
            CustomGrid result = null;
            DataSet ds = objManager.GetManageDealerOrder(websiteid, objPage, userId, filter);
            // ValidateDataSet is the only guard for this read. Table 1 is then indexed without its
            // own check, so any result that passes validation must also contain the count table,
            // or Rows[0] throws.
            if (Utility.ValidateDataSet(ds))
            {
                result = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.DealerPortal.Website[] obj = new BO.DealerPortal.Website[count];
                CDataRow rows = null;
                for (int i = 0; i < count; i++)
                {
                    // One CDataRow wrapper feeds both constructors below, so the Website and its
                    // Order read their columns from the same row rather than from separate tables.
                    rows = new CDataRow(dt.Rows[i]);
                    obj[i] = new BO.DealerPortal.Website(rows);
                    obj[i].Order = new BO.Order(rows);

                }
                result.Website = obj;
                // Table 1 carries the total count for paging in its first cell, so the grid can
                // page through more rows than table 0 returns.
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }
        #endregion

        #region Add Orders
        /// <summary>
        /// Text search for products to add to a dealer order. The type name, type value, search
        /// text, website and filter are passed to the data layer unchanged. This method only
        /// reshapes the rows that come back and applies the price-visibility rule.
        /// </summary>
        public BO.Product[] GetProductSearchForDealerOrders(string typename, string typeValue, string searchText, BO.DealerPortal.Website objWebsite, int userId, string filter)
        {
            // Stays null when the query returns nothing.
            BO.Product[] objResult = null;
            // The query returns one row for each pairing of a product with an attribute and a
            // supplier, so the same product ID usually appears on many rows.
            DataSet ds = objManager.GetProductSearchForDealerOrders(typename, typeValue, searchText, objWebsite, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                CDataRow row = null;
                objResult = new BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    // Each row is read three ways, as a product, an attribute and a supplier. The
                    // grouping step below gathers the ProductAttribute and Suplier objects set
                    // here into the per-product lists.
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].ProductAttribute = new ProductAttribute(row);
                    objResult[i].Suplier = new BO.Supplier(row);
                }
                List<BO.Product> listProducts = new List<BO.Product>();
                // Rows arrive as one per product attribute and supplier. Grouping by ID yields one
                // product with lists of both, taking ItemNo and the price flag from the first row.
                var Categories = from item in objResult
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    // The projection runs over the rows of one group, and FirstOrDefault keeps the
                    // first of them. A group is never empty, so exactly one product is added for
                    // each distinct ID.
                    listProducts.Add((from x in items
                                      select new BO.Product
                                      {
                                          ID = x.ID,
                                          ItemNo = x.ItemNo,
                                          ProductAttributes = (from item in items select item.ProductAttribute).ToList(),
                                          lstSupplier = (from item in items select item.Suplier).ToList(),
                                          IsShowProductPrice = x.IsShowProductPrice
                                      }).FirstOrDefault());
                }
                // objResult now holds one entry per product ID, in the order each ID first
                // appeared in the rows. LINQ GroupBy keeps that first-seen order for its groups.
                objResult = listProducts.ToArray();
                bool IsDisplayPrice = false;
                // The price-display flag of the first product decides the rule for the whole
                // result.
                if (objResult.Count() > 0)
                {
                    IsDisplayPrice = objResult.FirstOrDefault().IsShowProductPrice;
                    // When prices are hidden, only products whose price attribute is neither "0"
                    // nor empty are kept. The attribute name is compared in lower case.
                    if (!IsDisplayPrice)
                    {
                        objResult = objResult.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                    }
                }
            }
            // Returns null when the query fails validation. It can return an empty array when
            // every product is dropped by the price filter.
            return objResult;
        }
        /// <summary>
        /// Category-based product search for a dealer order. Only the Categories array of the
        /// Product argument is used, serialized to Category/ID elements, so that argument must be
        /// non-null even though its other fields are ignored.
        /// </summary>
        public BO.Product[] GetProductsAdvancedSearchForDealerOrders(BO.Product categoryId, BO.DealerPortal.Website objWebsite)
        {
            BO.Product[] objResult = null;
            string categories = SerializeCategories(categoryId.Categories);
            DataSet ds = objManager.GetProductsAdvancedSearchForDealerOrders(categories, objWebsite);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                CDataRow row = null;
                objResult = new BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    // Each row is again read as a product, a supplier and an attribute before
                    // grouping, as in the text search.
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].Suplier = new BO.Supplier(row);
                    objResult[i].ProductAttribute = new ProductAttribute(row);
                }
                List<BO.Product> listProducts = new List<BO.Product>();
                // Same grouping as the text search, but ERPReferenceId is also carried across.
                var Categories = from item in objResult
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    listProducts.Add((from x in items
                                      select new BO.Product
                                      {
                                          ID = x.ID,
                                          ERPReferenceId = x.ERPReferenceId,
                                          ItemNo = x.ItemNo,
                                          ProductAttributes = (from item in items select item.ProductAttribute).ToList(),
                                          lstSupplier = (from item in items select item.Suplier).ToList(),
                                          IsShowProductPrice = x.IsShowProductPrice
                                      }).FirstOrDefault());
                }
                objResult = listProducts.ToArray();
                bool IsDisplayPrice = false;
                // The price rule matches the text search. The first product's IsShowProductPrice
                // decides for the whole result, and when it is false only products with a "price"
                // attribute other than "0" or empty are kept.
                if (objResult.Count() > 0)
                {
                    IsDisplayPrice = objResult.FirstOrDefault().IsShowProductPrice;
                    if (!IsDisplayPrice)
                    {
                        objResult = objResult.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                    }
                }
                // Table 1 must contain at least one row whenever validation passes, because its
                // first row is read here without a ValidateDataTable check.
                DataTable dtCategories = ds.Tables[1];
                CDataRow rowCategories = null;
                rowCategories = new CDataRow(dtCategories.Rows[0]);
                BO.Category objCat = new BO.Category(rowCategories);
            }
            // Returns null when validation fails. Otherwise it holds one product per ID that
            // passed the price filter, each with its ERPReferenceId, attributes and suppliers.
            return objResult;
        }
        /// <summary>
        /// The XML output has one Category/ID element per category. A null array gives an empty
        /// string.
        /// </summary>
        private string SerializeCategories(BO.Category[] objcat)
        {
            StringBuilder sb = new StringBuilder();

            if (objcat != null)
            {
                for (int i = 0; i < objcat.Length; i++)
                {
                    // For categories 4 and 9 the output is
                    // <Category><ID>4</ID></Category><Category><ID>9</ID></Category>, with no
                    // wrapping root element.
                    sb.AppendFormat(@"<Category>");
                    sb.AppendFormat(@"<ID>{0}</ID>", objcat[i].ID);
                    sb.AppendFormat(@"</Category>");
                }
            }


            return sb.ToString();
        }
        #endregion

        #region Customers For Order
        /// <summary>
        /// Lists the dealer's customers one page at a time, for choosing who an order is for. Each
        /// row of table 0 becomes a Customer.Detail. Null is returned rather than an empty grid
        /// when the DataSet fails validation.
        /// </summary>
        public CustomGrid GetDealerCustomerListForOrder(int websiteid, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds = objManager.GetDealerCustomerListForOrder(websiteid, objPageSort, userId, filter);
            CustomGrid result = null;
            if (Utility.ValidateDataSet(ds))
            {
                // The array is sized from table 0 before any row is read, so the grid holds
                // exactly one customer per returned row.
                int count = ds.Tables[0].Rows.Count;
                result = new CustomGrid();
                result.Customer = new BO.Customer.Detail[count];

                for (int i = 0; i < count; i++)
                {
                    result.Customer[i] = new BO.Customer.Detail(new CDataRow(ds.Tables[0].Rows[i]));
                }
                // Table 1 holds the total customer count for paging.
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }

        /// <summary>
        /// Table 0 holds the customer's addresses and the customer is read from its last row. When
        /// table 0 is empty, the customer comes from table 1.
        /// </summary>
        public BO.DealerPortal.Website GetOrderAddressbyCustomerIdForDealer(int customerId,int WebsiteId)
        {
            BO.Order objOrder = null;
            DataSet ds = objManager.GetOrderAddressbyCustomerIdForDealer(customerId,WebsiteId);
            // The Website is created before the query and is returned on both branches, so callers
            // always get a non-null object with Order set.
            BO.DealerPortal.Website objWebSite = new BO.DealerPortal.Website();
            // When validation fails, the else branch reads table 1 without checking it, so the
            // query must still return a customer row there in that case, or Rows[0] throws.
            if (Utility.ValidateDataSet(ds))
            {
                // Order is new on this branch and only Customer and Addresses are filled. Totals,
                // products and other order fields keep their defaults.
                objOrder = new BO.Order();

                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.Address[] objAdress = new BO.Address[count];
                CDataRow row = null;

                row = new CDataRow(dt.Rows[0]);
                // Each address row repeats the customer columns, so the row left over after the
                // loop still carries the customer fields.
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);

                    objAdress[i] = new BO.Address(row);
                }
                objOrder.Customer = new BO.Customer.Detail(row);
                objOrder.Addresses = objAdress;
                objWebSite.Order = objOrder;
            }
            else
            {   
                // On this branch the order gets a customer but no addresses, so Order.Addresses
                // stays null and callers must handle that.
                objOrder = new BO.Order();
                DataTable dt = ds.Tables[1];
                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                objOrder.Customer = new BO.Customer.Detail(row);
                objWebSite.Order = objOrder;

            }
            return objWebSite;
        }
        #endregion

        #region Orders
        #region Orders For Dealer
        /// <summary>
        /// Fills the status history grid one page at a time. The id and isorder arguments pass to
        /// the data layer unchanged. Each row of table 0 becomes a BO.Status, and table 1 supplies
        /// the total for paging.
        /// </summary>
        public CustomGrid GetOrderStatusHistoryForDealer(int id, int websiteId, int isorder, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid result = null;
            DataSet ds = objManager.GetOrderStatusHistoryForDealer(id, websiteId, isorder, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                result = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.Status[] obj = new BO.Status[count];
                CDataRow rows = null;
                for (int i = 0; i < count; i++)
                {
                    rows = new CDataRow(dt.Rows[i]);
                    obj[i] = new BO.Status(rows);

                }
                result.Status = obj;
                // Table 1 holds the total status-history count for paging.
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }
        #endregion
        #region Delete Order
        #region manage orders
        /// <summary>
        /// Hands the delete directly to the data layer and returns its status string unchanged. No
        /// DataSet is read and no check is made here, so the meaning of the string is set by the
        /// data layer.
        /// </summary>
        public string DeleteOrderForDealer(int orderId, int websiteId, int UserId)
        {
            string retStatus = objManager.DeleteOrderForDealer(orderId, websiteId, UserId);
            return retStatus;
        }
        #endregion

        #region Serialize
        /// <summary>
        /// Wraps a single order ID in an Order element. For order 42 the output is
        /// &lt;Order&gt;&lt;ID&gt;42&lt;/ID&gt;&lt;/Order&gt;. GetDealerOrderDetailsByID sends this
        /// fragment instead of a bare integer.
        /// </summary>
        private string SerializeOrderIDToXml(int orderID)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<Order>");
            sb.AppendFormat(@"<ID>{0}</ID>", orderID);
            sb.AppendFormat(@"</Order>");
            return sb.ToString();
        }
        #endregion
        #endregion
        #region Orders For Dealer

        /// <summary>
        /// Builds the full order view from one multi-table DataSet. Each table is mapped only when
        /// ValidateDataTable passes, so a missing table leaves its part of the order unset. Several
        /// later tables attach their data to objects built by earlier ones, so the order of the
        /// blocks below matters.
        /// </summary>
        public BO.DealerPortal.Website GetDealerOrderDetailsByID(int websiteid, int orderid, int userID)
        {
            // A placeholder Website and Order are created first, so the customer, lists and
            // addresses have an Order to attach to even when table 0 is empty. When table 0 has a
            // row, both placeholders are replaced.
            BO.DealerPortal.Website objOrderDetails = new BO.DealerPortal.Website();
            BO.Order objOrder = new BO.Order();
            objOrderDetails.Order = objOrder;
            List<BO.Product> lstProducts = new List<BO.Product>();
            string strXmlOrderIDs = SerializeOrderIDToXml(orderid);
            bool isguestorder = false;
            // Table indexes in the result: 0 is the order header, 1 the customer, 2 the countries,
            // 3 the states, 4 the order's addresses, 5 the products with one row per attribute, 10
            // the product categories, 6 the discounts, 7 the discount conditions, 8 the coupons, 9
            // the coupon conditions, 11 the applied coupons, 12 all customer addresses and 13 the
            // location quantities.
            DataSet ds = objManager.GetDealerOrderDetailsByID(websiteid,strXmlOrderIDs, userID);
            int AddressId = 0;
            // The header row supplies both the Website and its Order, so it must carry the columns
            // that both constructors read.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                CDataRow dr = new CDataRow(dt.Rows[0]);
                objOrderDetails = new  BO.DealerPortal.Website(dr);
                objOrderDetails.Order = new BO.Order(dr);
            }
			// The customer is attached to objOrderDetails.Order. That is the Order from table 0
			// when it existed, and the placeholder otherwise.
			if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                BO.Customer.Detail objCustomer = null;
                DataTable dtCustomer = ds.Tables[1];
                CDataRow drrow = null;
                drrow = new CDataRow(dtCustomer.Rows[0]);
                objCustomer = new BO.Customer.Detail(drrow);
                objOrderDetails.Order.Customer = objCustomer;
            }
            // Countries and states are copied as complete lists onto Order.Country and
            // Order.State. They are not narrowed to the order's own addresses here.
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dt = ds.Tables[2];
                int count = dt.Rows.Count;
                BO.Country[] listcountries = new Country[count];
                CDataRow rows = null;
                for (int i = 0; i < count; i++)
                {
                    rows = new CDataRow(dt.Rows[i]);
                    listcountries[i] = new BO.Country(rows);

                }
                objOrderDetails.Order.Country = listcountries;
            }
            if (Utility.ValidateDataTable(ds.Tables[3]))
            {
                DataTable dtstates = ds.Tables[3];
                int count = dtstates.Rows.Count;
                BO.State[] states = new State[count];
                CDataRow states_rows = null;
                for (int i = 0; i < count; i++)
                {
                    states_rows = new CDataRow(dtstates.Rows[i]);
                    states[i] = new BO.State(states_rows);

                }
                objOrderDetails.Order.State = states;
            }
            // Table 4 holds the addresses used on this order. The IsBilling and IsShipping flags
            // on each address decide whether it fills Order.Address, Order.ShippingAddress or
            // both.
            if (Utility.ValidateDataTable(ds.Tables[4]))
            {
                DataTable dt = ds.Tables[4];
                int count = dt.Rows.Count;
                BO.Address[] objAdress = new BO.Address[count];
                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);

                    objAdress[i] = new BO.Address(row);
                }
                // When several billing addresses are present, the last one wins. An address
                // flagged both billing and shipping also sets IsBillOrShip and becomes the
                // shipping address.
                for (int i = 0; i < objAdress.Length; i++)
                {
                    if (objAdress[i].IsBilling)
                    {
                        objOrderDetails.Order.Address = objAdress[i];
                    }

                    if (objAdress[i].IsShipping && objAdress[i].IsBilling)
                    {
                        objOrderDetails.Order.IsBillOrShip = true;
                        objOrderDetails.Order.ShippingAddress = objAdress[i];
                    }
                    // A shipping-only address also overwrites any shipping address set earlier in
                    // the loop, so when several shipping addresses are present the last one wins,
                    // as with billing.
                    if (objAdress[i].IsShipping && !objAdress[i].IsBilling)
                    {
                        objOrderDetails.Order.ShippingAddress = objAdress[i];
                    }

                }


            }
            // Location quantities arrive one row per product and location. Grouping by ID gives
            // one product with a list of Location entries. For example, rows for product 5 at
            // three locations give one product with three entries in lstLocationQuantities.
            if (Utility.ValidateDataTable(ds.Tables[13]))
            {
                List<BO.Product> products = new List<BO.Product>();
                DataTable dt = ds.Tables[13];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;

                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].LocationQuantity = new Location(row);
                }


                var Locations = from item in objResult
                                group item by new { item.ID };
                foreach (var items in Locations)
                {
                    products.Add((from x in items
                                  select new BO.Product
                                  {
                                      ID = x.ID,
                                      ItemNo = x.ItemNo,
                                      lstLocationQuantities = (from item in items select item.LocationQuantity).ToList()
                                  }).FirstOrDefault());
                }
            }
			// The products must be built before table 10 is read, because categories are attached
			// to Order.Products by product ID.
			if (Utility.ValidateDataTable(ds.Tables[5]))
            {
                DataTable dt = ds.Tables[5];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].ProductAttribute = new ProductAttribute(row);
                }
                // Attribute rows are folded into one product per ID. For example, rows Price,
                // Description and Weight for product 12 give one product with three attributes.
                var Categories = from item in objResult
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    // Price, quantity, totals, notes and the other header fields are taken from
                    // the first row of each group. Only ProductAttributes is gathered from every
                    // row of the group.
                    var product = (from x in items
                                   select new BO.Product
                                   {
                                       ID = x.ID,
                                       ItemNo = x.ItemNo,
                                       Description = x.Description,
                                       Keywords = x.Keywords,
                                       Price = x.Price,
                                       CustomPrice = x.CustomPrice,
                                       Quantity = x.Quantity,
                                       SubTotal = x.SubTotal,
                                       Discount = x.Discount,
                                       Tax = x.Tax,
                                       GrandTotal = x.GrandTotal,
                                       SpecialNotes = x.SpecialNotes,
                                       UOMName = x.UOMName,
                                       IsShipped = x.IsShipped,
                                       ProductAttributes = (from item in items select item.ProductAttribute).ToList()
                                   }).FirstOrDefault();
                    if (isguestorder)
                    {
                        lstProducts.Add(product);
                    }
                    else
                    {
                        lstProducts.Add(product);
                    }
                }
                
                // ToArray copies the references, so Order.Products holds the same product objects
                // as lstProducts. The description step below therefore edits the products the
                // order returns.
                objOrderDetails.Order.Products = lstProducts.ToArray();

                if(objOrderDetails.Order.Products!=null )
                {
                    foreach (BO.Product produc in objOrderDetails.Order.Products)
                    {
                        if (produc.ProductAttributes != null)
                        {
                            // The display description prefers a non-empty Short_Description, then
                            // a non-empty Description, and otherwise keeps the value from the row.
                            // Attribute names are matched case-sensitively here.
                            if (produc.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(produc.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                                {
                                    produc.Description = produc.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                                }
                                else
                                {
                                    if (produc.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                    {
                                        if (!string.IsNullOrEmpty(produc.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                        {
                                            produc.Description = produc.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                        }
                                    }
                                }

                            }
                            // This check runs after the block above and covers products with no
                            // Short_Description attribute at all. Such a product still takes a
                            // non-empty Description attribute as its display text.
                            if (produc.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                            {
                                if (produc.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(produc.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        produc.Description = produc.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                            }

                        }

                    }

                }
                objOrderDetails.Order.Products = lstProducts.ToArray();
            }

            // Table 10 links categories to products. Each row adds its Category to the lstCategory
            // of every order product with the same ID, and creates that list on first use.
            // Order.Products is read without a null check, so a valid table 10 requires that table
            // 5 produced products.
            if (Utility.ValidateDataTable(ds.Tables[10]))
            {
                lstProducts = new List<BO.Product>();
                DataTable dt = ds.Tables[10];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].Category = new BO.Category(row);
                    for (int j = 0; j < objOrderDetails.Order.Products.Length; j++)
                    {
                        if (objOrderDetails.Order.Products[j].ID == objResult[i].ID)
                        {
                            if (objOrderDetails.Order.Products[j].lstCategory == null)
                            {
                                objOrderDetails.Order.Products[j].lstCategory = new List<BO.Category>();
                            }
                            objOrderDetails.Order.Products[j].lstCategory.Add(objResult[i].Category);
                        }
                    }
                }
            }
            // Promotion rows repeat once per customer group. Grouping by ID gives one promotion
            // holding a list of its groups.
            if (Utility.ValidateDataTable(ds.Tables[6]))//Promotions
            {
                BO.Promotion.Information[] objResult = null;
                DataTable dt1 = ds.Tables[6];
                int count1 = dt1.Rows.Count;
                objResult = new BO.Promotion.Information[count1];
                CDataRow row1 = null;
                for (int i = 0; i < count1; i++)
                {
                    row1 = new CDataRow(dt1.Rows[i]);
                    objResult[i] = new BO.Promotion.Information(row1);
                    objResult[i].CustomerGroup = new Groups(row1);
                }
                List<BO.Promotion.Information> listInfo = new List<BO.Promotion.Information>();

                var infoDiscount = from item in objResult
                                   group item by new { item.ID };
                foreach (var items in infoDiscount)
                {
                    listInfo.Add((from x in items
                                  select new BO.Promotion.Information
                                  {
                                      // Every field except lstGroup is copied from the first row
                                      // of the promotion's group. lstGroup gathers the
                                      // CustomerGroup of every row, so a promotion listed for
                                      // three groups carries three entries.
                                      ID = x.ID,
                                      Name = x.Name,
                                      Description = x.Description,
                                      IsActive = x.IsActive,
                                      IsCouponAvailable = x.IsCouponAvailable,
                                      UsesPerCoupon = x.UsesPerCoupon,
                                      UsesPerCustomer = x.UsesPerCustomer,
                                      CouponCode = x.CouponCode,
                                      From = x.From,
                                      To = x.To,
                                      OtherCondition = x.OtherCondition,
                                      OtherConditionValue = x.OtherConditionValue,
                                      Priority = x.Priority,
                                      Action = x.Action,
                                      lstGroup = (from item in items select item.CustomerGroup).ToList()
                                  }).FirstOrDefault());
                }
                objResult = listInfo.ToArray();
                objOrderDetails.Order.Discounts = objResult;
            }
            // Conditions are matched to the discounts from table 6 by ID, so table 6 must be read
            // first.
            if (Utility.ValidateDataTable(ds.Tables[7]))// Conditions
            {
                BO.Promotion.Information[] objInfo = null;
                DataTable dt2 = ds.Tables[7];
                int count2 = dt2.Rows.Count;
                objInfo = new BO.Promotion.Information[count2];
                CDataRow row2 = null;
                for (int i = 0; i < count2; i++)
                {
                    row2 = new CDataRow(dt2.Rows[i]);
                    objInfo[i] = new BO.Promotion.Information(row2);
                    objInfo[i].Condition = new BO.Promotion.Condition(row2);
                    // Order.Discounts is enumerated without a null check, so conditions in table 7
                    // can only be mapped when table 6 produced discounts in the same result.
                    for (int j = 0; j < objOrderDetails.Order.Discounts.Length; j++)
                    {
                        if (objOrderDetails.Order.Discounts[j].ID == objInfo[i].ID)
                        {
                            if (objOrderDetails.Order.Discounts[j].lstConditions == null)
                            {
                                objOrderDetails.Order.Discounts[j].lstConditions = new List<BO.Promotion.Condition>();
                            }
                            objOrderDetails.Order.Discounts[j].lstConditions.Add(objInfo[i].Condition);
                        }
                    }
                }
            }
            // Coupons are grouped the same way as the discounts above, giving one promotion per ID
            // with all its customer groups, and are stored on Order.Coupon rather than
            // Order.Discounts.
            if (Utility.ValidateDataTable(ds.Tables[8]))//Coupons
            {
                BO.Promotion.Information[] objResult = null;
                DataTable dt1 = ds.Tables[8];
                int count1 = dt1.Rows.Count;
                objResult = new BO.Promotion.Information[count1];
                CDataRow row1 = null;
                for (int i = 0; i < count1; i++)
                {
                    row1 = new CDataRow(dt1.Rows[i]);
                    objResult[i] = new BO.Promotion.Information(row1);
                    objResult[i].CustomerGroup = new Groups(row1);
                }
                List<BO.Promotion.Information> listInfo = new List<BO.Promotion.Information>();

                var infoDiscount = from item in objResult
                                   group item by new { item.ID };
                foreach (var items in infoDiscount)
                {
                    listInfo.Add((from x in items
                                  select new BO.Promotion.Information
                                  {
                                      ID = x.ID,
                                      Name = x.Name,
                                      Description = x.Description,
                                      IsActive = x.IsActive,
                                      IsCouponAvailable = x.IsCouponAvailable,
                                      UsesPerCoupon = x.UsesPerCoupon,
                                      UsesPerCustomer = x.UsesPerCustomer,
                                      CouponCode = x.CouponCode,
                                      From = x.From,
                                      To = x.To,
                                      OtherCondition = x.OtherCondition,
                                      OtherConditionValue = x.OtherConditionValue,
                                      Priority = x.Priority,
                                      Action = x.Action,
                                      lstGroup = (from item in items select item.CustomerGroup).ToList()
                                  }).FirstOrDefault());
                }
                objResult = listInfo.ToArray();
                objOrderDetails.Order.Coupon = objResult;
            }

            // Conditions are matched to the coupons from table 8 by ID, so table 8 must be read
            // first.
            if (Utility.ValidateDataTable(ds.Tables[9]))// Conditions
            {
                BO.Promotion.Information[] objInfo = null;
                DataTable dt2 = ds.Tables[9];
                int count2 = dt2.Rows.Count;
                objInfo = new BO.Promotion.Information[count2];
                CDataRow row2 = null;
                for (int i = 0; i < count2; i++)
                {
                    row2 = new CDataRow(dt2.Rows[i]);
                    objInfo[i] = new BO.Promotion.Information(row2);
                    objInfo[i].Condition = new BO.Promotion.Condition(row2);
                    // Each coupon condition is added to every coupon with a matching ID.
                    // Conditions whose ID matches no coupon are built but attached nowhere.
                    for (int j = 0; j < objOrderDetails.Order.Coupon.Length; j++)
                    {
                        if (objOrderDetails.Order.Coupon[j].ID == objInfo[i].ID)
                        {
                            if (objOrderDetails.Order.Coupon[j].lstConditions == null)
                            {
                                objOrderDetails.Order.Coupon[j].lstConditions = new List<BO.Promotion.Condition>();
                            }
                            objOrderDetails.Order.Coupon[j].lstConditions.Add(objInfo[i].Condition);
                        }
                    }
                }
            }
            // Table 11 gives the coupons already applied to the order as a dictionary keyed by
            // promotion ID with the coupon code as the value. SerializeCouponstoXML writes back
            // the same shape, sending only the keys.
            if (Utility.ValidateDataTable(ds.Tables[11]))
            {
                Dictionary<int, string> AppliedCoupons = new Dictionary<int, string>();
                DataTable dt2 = ds.Tables[11];
                int count2 = dt2.Rows.Count;
                CDataRow row2 = null;
                BO.Promotion.Information[] objInfo = new BO.Promotion.Information[count2];
                for (int i = 0; i < count2; i++)
                {
                    row2 = new CDataRow(dt2.Rows[i]);
                    objInfo[i] = new BO.Promotion.Information(row2);
                    // Dictionary.Add throws ArgumentException if the same promotion ID appears
                    // twice in this table.
                    AppliedCoupons.Add(objInfo[i].ID, objInfo[i].CouponCode);
                }
                objOrderDetails.Order.AppliedCoupons = AppliedCoupons;


            }
            // Table 12 holds every address of the customer. Order.Addresses and Order.ShipAddress
            // are built from it, and the entries already used on the order, found earlier from
            // table 4, are flagged with IsOrderedAddress.
            if (Utility.ValidateDataTable(ds.Tables[12]))
            {
                DataTable dt = ds.Tables[12];
                int count = dt.Rows.Count;
                BO.Address[] objAdress = new BO.Address[count];
                CDataRow row = null;

                row = new CDataRow(dt.Rows[0]);
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);

                    objAdress[i] = new BO.Address(row);
                }
                for (int i = 0; i < objAdress.Length; i++)
                {
                    // Only the customer's billing addresses are offered, and the one used on the
                    // order is flagged with IsOrderedAddress = 1.
                    objOrderDetails.Order.Addresses = objAdress.Where(x => x.IsBilling).ToArray();
                    if (objOrderDetails.Order.Address != null)//An asset user has only shipping addresses, so the billing order address can be null.
                    {
                        foreach (BO.Address adl in objOrderDetails.Order.Addresses)
                        {
                            if (adl.ID == objOrderDetails.Order.Address.ID)
                            {
                                adl.IsOrderedAddress = 1;
                            }
                        }
                    }
                    // An address flagged both billing and shipping offers every shipping address
                    // and flags the one already on the order.
                    if (objAdress[i].IsShipping && objAdress[i].IsBilling)
                    {
                        objOrderDetails.Order.IsBillOrShip = true;
                        objOrderDetails.Order.ShipAddress = objAdress.Where(x => x.IsShipping).ToArray();
                        if (objOrderDetails.Order.ShipAddress != null)
                        {
                            foreach (BO.Address adl in objOrderDetails.Order.ShipAddress)
                            {
                                if (adl.ID == objOrderDetails.Order.ShippingAddress.ID)
                                {
                                    adl.IsOrderedAddress = 1;
                                }
                            }
                        }
                    }
                    // For a guest order only the order's own shipping address is offered, selected
                    // by AddressId. Otherwise all of the customer's shipping addresses are
                    // offered.
                    if (objAdress[i].IsShipping && !objAdress[i].IsBilling)
                    {
                        if (isguestorder)
                        {
                            objOrderDetails.Order.ShipAddress = objAdress.Where(x => x.IsShipping == true && x.ID == AddressId).ToArray();
                        }
                        else
                        {
                            objOrderDetails.Order.ShipAddress = objAdress.Where(x => x.IsShipping).ToArray();
                        }
                        if (objOrderDetails.Order.ShipAddress != null)
                        {
                            foreach (BO.Address adl in objOrderDetails.Order.ShipAddress)
                            {
                                if (objOrderDetails.Order.ShippingAddress != null && adl.ID == objOrderDetails.Order.ShippingAddress.ID)
                                {
                                    adl.IsOrderedAddress = 1;
                                }
                            }
                        }
                    }

                }
            }
            // Always returns a Website. Parts whose tables failed validation are left null or at
            // their defaults, so callers must check each list before using it.
            return objOrderDetails;
        }
        #endregion


        #region Add Order For Dealer
        #region serialize functions

        /// <summary>
        /// To Serialize the Guest Customer Information into XML Format
        /// </summary>
        /// <param name="objwebsite">Website holding the order of the guest customer</param>
        /// <returns>
        /// XML format string
        /// </returns>
        private string SerializeGuestCustomerInfotoXMLObject(BO.DealerPortal.Website objwebsite)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<Customer>");
            // The ID and email are read from Order.Customer, so that object and the order must be
            // set before the guest is saved.
            sb.AppendFormat(@"<ID>{0}</ID>", objwebsite.Order.Customer.ID);
            sb.AppendFormat(@"<EmailID>{0}</EmailID>", EscapeXml(objwebsite.Order.Customer.EmailID));
            sb.AppendFormat(@"</Customer>");
            return sb.ToString();
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string, so a missing text field
        /// becomes an empty element rather than throwing in SecurityElement.Escape.
        /// </summary>
        private static string EscapeXml(object value)
        {
            // SecurityElement.Escape replaces <, >, &, " and ' with XML entities, so free text
            // cannot break the hand-built XML. Numeric and boolean fields are formatted directly
            // without it.
            return SecurityElement.Escape(Convert.ToString(value));
        }
        #endregion

        #region Apply Discounts
        /// <summary>
        /// To Apply Discounts Dealer Portal
        /// </summary>
        /// <param name="_objOrder"> object of type Website holding the order</param>
        /// <returns>Website with the order products and discounts</returns>
        public Tuple<string, BO.DealerPortal.Website> ApplyDiscountForDealerProducts(BO.DealerPortal.Website _objOrder, int userID)
        {
            // This Website is a placeholder. It is replaced by the result of
            // GetAddOrderProductDetailsByID below, which is what the caller receives.
            BO.DealerPortal.Website obj = new BO.DealerPortal.Website();
            // Customer ID 0 marks a guest, who is stored before pricing so that the product query
            // has a customer ID to use.
            if (_objOrder.CustomerDetail.ID == 0)
            {
                BO.Customer.Detail objcus = null;
                string guestCustomerXml = SerializeGuestCustomerInfotoXMLObject(_objOrder);
                // The guest is stored through the data layer, and the new customer ID is read from
                // the first cell of table 0 of the save result.
                DataSet ds = objManager.SaveDealerGuestCustomerDetails(guestCustomerXml, userID);
                if (Utility.ValidateDataSet(ds))
                {
                    objcus = new BO.Customer.Detail();
                    objcus.ID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
                }

                // objcus is only created when the guest save passes validation, so this assignment
                // depends on that save returning a row.
                _objOrder.Order.Customer.ID = objcus.ID;
            }
            // Table indexes in the result: 8 holds the customer, 0 the products with one row per
            // attribute, 1 the categories, 2 the states, 3 the countries, 4 the discounts, 5 their
            // conditions and 9 the shipped flags.
            obj = GetAddOrderProductDetailsByID(_objOrder, userID);
            if (obj.AppliedCoupons != null)
            {
                // When coupons are present, discounts and free shipping are cleared so that they
                // can be computed again.
                foreach (BO.Product item in obj.Products)
                {
                    item.Discount = 0.00M;
                    item.IsFreeShip = false;
                }
            }
            else
            {
                obj.AppliedCoupons = new Dictionary<int, string>();
            }
            // The message is fixed whatever happened above. The caller gets the repriced Website
            // as Item2.
            return new Tuple<string, BO.DealerPortal.Website>("Discounts Applied", obj);
        }

        /// <summary>
        /// Writes the pricing request as flat elements with no root. For products 3 and 8, website
        /// 1, customer 20 and order 0 the output is
        /// &lt;Product&gt;&lt;ID&gt;3&lt;/ID&gt;&lt;/Product&gt;&lt;Product&gt;&lt;ID&gt;8&lt;/ID&gt;&lt;/Product&gt;&lt;Website&gt;&lt;ID&gt;1&lt;/ID&gt;&lt;/Website&gt;&lt;Customer&gt;&lt;ID&gt;20&lt;/ID&gt;&lt;/Customer&gt;&lt;Order&gt;&lt;ID&gt;0&lt;/ID&gt;&lt;/Order&gt;.
        /// </summary>
        private string SerializeOrderProductToXml(BO.DealerPortal.Website _objOrder)
        {
            BO.Product[] objProduct = _objOrder.Order.Products;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < objProduct.Length; i++)
            {
                sb.AppendFormat(@"<Product>");
                sb.AppendFormat(@"<ID>{0}</ID>", objProduct[i].ID);
                sb.AppendFormat(@"</Product>");
            }
            sb.AppendFormat(@"<Website>");
            sb.AppendFormat(@"<ID>{0}</ID>", _objOrder.ID);
            sb.AppendFormat(@"</Website>");
            sb.AppendFormat(@"<Customer>");
            sb.AppendFormat(@"<ID>{0}</ID>", _objOrder.Order.Customer.ID);
            sb.AppendFormat(@"</Customer>");
            if (_objOrder.Order != null)
            {
                sb.AppendFormat(@"<Order>");
                sb.AppendFormat(@"<ID>{0}</ID>", _objOrder.Order.ID);
                sb.AppendFormat(@"</Order>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Prices the caller's products from the catalogue and collects what the order editor
        /// needs: the customer, categories, states, countries, catalogue discounts with their
        /// conditions, and shipped flags. ApplyDiscountForDealerProducts and
        /// ApplyDiscountForProducts both build on its result.
        /// </summary>
        private BO.DealerPortal.Website GetAddOrderProductDetailsByID(BO.DealerPortal.Website _objOrder, int userID)
        {
            BO.DealerPortal.Website objOrderDetails = _objOrder;
            List<BO.Product> lstProducts = new List<BO.Product>();
            string strXml = SerializeOrderProductToXml(_objOrder);
            // The result is a new object, but its Products array is the caller's array, whose
            // items are priced in place.
            DataSet ds = objManager.ApplyDealerDiscountForProducts(strXml, userID);
            // The Website and Order are recreated after the query, so only what the tables supply,
            // plus the caller's Products array, reaches the result. The website ID and the
            // caller's coupons are not carried over here; ApplyDiscountForProducts copies the
            // coupons back afterwards.
            objOrderDetails = new BO.DealerPortal.Website();
            objOrderDetails.Order = new BO.Order();

			//Guest Customer...
            if (Utility.ValidateDataTable(ds.Tables[8]))
            {
                BO.Customer.Detail objCustomer = null;
                // The customer from table 8 becomes Order.Customer. ApplyCoupon later reads its ID
                // from this object, so a result without table 8 leaves later steps without a
                // customer.
                DataTable dt = ds.Tables[8];
                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                objCustomer = new BO.Customer.Detail(row);
                objOrderDetails.Order.Customer = objCustomer;
            }
            // The products table must be read before tables 1 and 9, because both attach their
            // data to Order.Products by matching ID.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].ProductAttribute = new ProductAttribute(row);
                }
                // Rows arrive as one per product attribute. Grouping by ID folds them into one
                // product carrying all its attributes. For example, 3 rows for product 7 give one
                // product with 3 attributes.
                var Categories = from item in objResult
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    lstProducts.Add((from x in items
                                     select new BO.Product
                                     {
                                         // Only ID, ItemNo, UOM and the attribute list are kept.
                                         // The pricing step below reads only ItemNo and the
                                         // attributes of the matched product.
                                         ID = x.ID,
                                         ItemNo = x.ItemNo,
                                         UOM = x.UOM,
                                         ProductAttributes = (from item in items select item.ProductAttribute).ToList()
                                     }).FirstOrDefault());
                }
                decimal price = 0.00M;
                // Only products the caller sent are priced. A product the query did not return
                // keeps its incoming values.
                foreach (BO.Product obj in _objOrder.Order.Products)
                {
                    // The match is by ID, so a product the caller listed twice is priced twice
                    // from the same catalogue entry, and each copy keeps its own quantity and
                    // custom price.
                    BO.Product product = lstProducts.Where(x => x.ID == obj.ID).FirstOrDefault();

                    if (product != null)
                    {
                        obj.ItemNo = product.ItemNo;
                        obj.ProductAttributes = product.ProductAttributes;
                        obj.ProductAttributes = product.ProductAttributes;

                       // A quantity of 0 is treated as 1 so that a newly added line always has a
                       // nonzero subtotal.
                       obj.Quantity =  (obj.Quantity != 0) ? (obj.Quantity) : 1;
                       price = 0.00M;
                       // The attribute name is compared in lower case, so "Price" and "PRICE" both
                       // match. With no price attribute, price stays 0.00, and the custom price
                       // rule below then keeps the dealer's entry.
                       if (product.ProductAttributes.Where(x=>x.Name.ToLower()=="price").Count() !=0)
                        {
                         // Only the first attribute named price is used, converted through
                         // Utility.ToDecimal. A zero result leaves price at 0.00.
                         price =  Utility.ToDecimal(product.ProductAttributes.Where(x=>x.Name.ToLower()=="price").FirstOrDefault().NumericValues) != 0.00M?  Utility.ToDecimal(product.ProductAttributes.Where(x=>x.Name.ToLower()=="price").FirstOrDefault().NumericValues ):0.00M;

                        }
                       obj.Price = price;
                       // A custom price the dealer already entered is kept, and only a zero custom
                       // price is replaced by the catalogue price. For example, quantity 0,
                       // catalogue price 12.50 and custom price 0 become quantity 1, custom price
                       // 12.50 and subtotal 12.50.
                       obj.CustomPrice = (obj.CustomPrice != 0.00M) ? (obj.CustomPrice) : price;
                       // The subtotal uses the custom price, not the catalogue price. For example,
                       // 3 × 9.00 gives 27.00 even when Price is 10.00.
                       obj.SubTotal =obj.Quantity * obj.CustomPrice;
                    }
                }
                objOrderDetails.Order.Products = _objOrder.Order.Products;
            }

            // Table 1 maps categories onto products by ID. Order.Products is read without a null
            // check, so a valid table 1 requires that table 0 also came back valid.
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                lstProducts = new List<BO.Product>();
                DataTable dt = ds.Tables[1];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].Category = new BO.Category(row);
                    for (int j = 0; j < objOrderDetails.Order.Products.Length; j++)
                    {
                        if (objOrderDetails.Order.Products[j].ID == objResult[i].ID)
                        {
                            if (objOrderDetails.Order.Products[j].lstCategory == null)
                            {
                                objOrderDetails.Order.Products[j].lstCategory = new List<BO.Category>();
                            }
                            objOrderDetails.Order.Products[j].lstCategory.Add(objResult[i].Category);
                        }
                    }
                }
            }



            // States and countries are copied as complete lists onto Order.State and Order.Country
            // for the order being edited.
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {

                DataTable dtstates = ds.Tables[2];
                int count = dtstates.Rows.Count;
                BO.State[] states = new State[count];
                CDataRow states_rows = null;
                for (int i = 0; i < count; i++)
                {
                    states_rows = new CDataRow(dtstates.Rows[i]);
                    states[i] = new BO.State(states_rows);
                }

                objOrderDetails.Order.State = states;
            }

            if (Utility.ValidateDataTable(ds.Tables[3]))
            {
                DataTable dt = ds.Tables[3];
                int count = dt.Rows.Count;
                BO.Country[] listcountries = new Country[count];
                CDataRow rows = null;
                for (int i = 0; i < count; i++)
                {
                    rows = new CDataRow(dt.Rows[i]);
                    listcountries[i] = new BO.Country(rows);

                }
                objOrderDetails.Order.Country = listcountries;
            }
            // Catalogue discounts arrive one row per promotion and customer group. For example,
            // promotion 4 listed for two customer groups gives one promotion with two entries in
            // lstGroup, its other fields taken from the first row.
            if (Utility.ValidateDataTable(ds.Tables[4]))
            {
                BO.Promotion.Information[] objResult = null;
                DataTable dt1 = ds.Tables[4];
                int count1 = dt1.Rows.Count;
                objResult = new BO.Promotion.Information[count1];
                CDataRow row1 = null;
                for (int i = 0; i < count1; i++)
                {
                    row1 = new CDataRow(dt1.Rows[i]);
                    objResult[i] = new BO.Promotion.Information(row1);
                    objResult[i].CustomerGroup = new Groups(row1);
                }
                List<BO.Promotion.Information> listInfo = new List<BO.Promotion.Information>();

                var infoDiscount = from item in objResult
                                   group item by new { item.ID };
                foreach (var items in infoDiscount)
                {
                    listInfo.Add((from x in items
                                  select new BO.Promotion.Information
                                  {
                                      ID = x.ID,
                                      Name = x.Name,
                                      Description = x.Description,
                                      IsActive = x.IsActive,
                                      IsCouponAvailable = x.IsCouponAvailable,
                                      UsesPerCoupon = x.UsesPerCoupon,
                                      UsesPerCustomer = x.UsesPerCustomer,
                                      CouponCode = x.CouponCode,
                                      From = x.From,
                                      To = x.To,
                                      OtherCondition = x.OtherCondition,
                                      OtherConditionValue = x.OtherConditionValue,
                                      Priority = x.Priority,
                                      Action = x.Action,
                                      lstGroup = (from item in items select item.CustomerGroup).ToList()
                                  }).FirstOrDefault());
                }
                objResult = listInfo.ToArray();
                objOrderDetails.Order.Discounts = objResult;
            }
            // Conditions are attached to discounts already built from table 4 by promotion ID, so
            // table 4 must be read first.
            if (Utility.ValidateDataTable(ds.Tables[5]))// Conditions
            {
                BO.Promotion.Information[] objInfo = null;
                DataTable dt2 = ds.Tables[5];
                int count2 = dt2.Rows.Count;
                objInfo = new BO.Promotion.Information[count2];
                CDataRow row2 = null;
                for (int i = 0; i < count2; i++)
                {
                    row2 = new CDataRow(dt2.Rows[i]);
                    objInfo[i] = new BO.Promotion.Information(row2);
                    objInfo[i].Condition = new BO.Promotion.Condition(row2);
                    // Each condition is added to the discount with the same ID. Order.Discounts is
                    // enumerated without a null check, so this table depends on table 4 having
                    // produced discounts.
                    for (int j = 0; j < objOrderDetails.Order.Discounts.Length; j++)
                    {
                        if (objOrderDetails.Order.Discounts[j].ID == objInfo[i].ID)
                        {
                            if (objOrderDetails.Order.Discounts[j].lstConditions == null)
                            {
                                objOrderDetails.Order.Discounts[j].lstConditions = new List<BO.Promotion.Condition>();
                            }
                            objOrderDetails.Order.Discounts[j].lstConditions.Add(objInfo[i].Condition);
                        }
                    }
                }
            }

            // The shipped flag is copied onto the products by ID. Each product keeps the flag from
            // the last row with its ID.
            if (Utility.ValidateDataTable(ds.Tables[9]))
            {
                lstProducts = new List<BO.Product>();
                DataTable dt = ds.Tables[9];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].Category = new BO.Category(row);

                    for (int j = 0; j < objOrderDetails.Order.Products.Length; j++)
                    {
                        if (objOrderDetails.Order.Products[j].ID == objResult[i].ID)
                        {
                            // Table 9 is read one row per product ID, and only IsShipped is copied
                            // onto the matching order products.
                            objOrderDetails.Order.Products[j].IsShipped = objResult[i].IsShipped;
                        }
                    }
                }
            }
            // Returns the new Website. Its Order holds the caller's repriced products and the
            // lookup lists, while Website-level fields stay at their defaults.
            return objOrderDetails;
        }


        #endregion
        #region serialize functions
        /// <summary>
        /// Writes the order header for a save. Amounts go through AppendFormat, which formats with
        /// the current culture, so the data layer has to read numbers in that form. Order.Total is
        /// sent under the GrandTotal element.
        /// </summary>
        private string SerializableOrdertoXMl(BO.Order _objOrder)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<Order>");
            sb.AppendFormat(@"<ID>{0}</ID>", _objOrder.ID);
            sb.AppendFormat(@"<Discount>{0}</Discount>", _objOrder.Discount);
            sb.AppendFormat(@"<Tax>{0}</Tax>", _objOrder.Tax);
            sb.AppendFormat(@"<SubTotal>{0}</SubTotal>", _objOrder.SubTotal);
            sb.AppendFormat(@"<ShippingCharge>{0}</ShippingCharge>", _objOrder.ShippingCharge);
            sb.AppendFormat(@"<HandlingCharge>{0}</HandlingCharge>", _objOrder.HandlingCharge);
            sb.AppendFormat(@"<GrandTotal>{0}</GrandTotal>", _objOrder.Total);
            // StatusID and ShippingMethod are objects whose ID, and for the shipping method also
            // the name, are written, so both must be non-null before saving. Quote is optional and
            // checked.
            sb.AppendFormat(@"<StatusID>{0}</StatusID>", _objOrder.StatusID.ID);
            // QuoteID is written only when the order came from a quote.
            if (_objOrder.Quote != null)
            {
                sb.AppendFormat(@"<QuoteID>{0}</QuoteID>", _objOrder.Quote.ID);
            }
            sb.AppendFormat(@"<IsActive>{0}</IsActive>", _objOrder.IsActive);
            sb.AppendFormat(@"<IsDelete>{0}</IsDelete>", _objOrder.IsDelete);
            sb.AppendFormat(@"<Comments>{0}</Comments>", EscapeXml(_objOrder.Comments));
            sb.AppendFormat(@"<DueDate>{0}</DueDate>", _objOrder.DueDate);
            sb.AppendFormat(@"<ShippingMethod>{0}</ShippingMethod>", _objOrder.ShippingMethod.ID);
            sb.AppendFormat(@"<ShippingMethodName>{0}</ShippingMethodName>", EscapeXml(_objOrder.ShippingMethod.Name));
            // The IsNabcofunctinality flag is sent under the element name LandavexEnable.
            sb.AppendFormat(@"<LandavexEnable>{0}</LandavexEnable>", _objOrder.IsNabcofunctinality);
            sb.AppendFormat(@"</Order>");
            return sb.ToString();
        }

        /// <summary>
        /// Writes every order line inside OrderProducts, with prices, quantity, escaped UOM name,
        /// discount, tax, totals and notes. Price is sent as OriginalPrice. Each product must have
        /// a UOM, because its Name is read without a check.
        /// </summary>
        private string SerializableOrderProductstoXMl(BO.Product[] _objProducts, bool nabcofunctionality)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<OrderProducts>");
            for (int i = 0; i < _objProducts.Length; i++)
            {
                sb.AppendFormat(@"<Product>");
                sb.AppendFormat(@"<ID>{0}</ID>", _objProducts[i].ID);
                sb.AppendFormat(@"<OriginalPrice>{0}</OriginalPrice>", _objProducts[i].Price);
                sb.AppendFormat(@"<CustomPrice>{0}</CustomPrice>", _objProducts[i].CustomPrice);
                sb.AppendFormat(@"<Qty>{0}</Qty>", _objProducts[i].Quantity);
                sb.AppendFormat(@"<Uom>{0}</Uom>", EscapeXml(_objProducts[i].UOM.Name));
                sb.AppendFormat(@"<Discount>{0}</Discount>", _objProducts[i].Discount);
                sb.AppendFormat(@"<Tax>{0}</Tax>", _objProducts[i].Tax);
                sb.AppendFormat(@"<Subtotal>{0}</Subtotal>", _objProducts[i].SubTotal);
                sb.AppendFormat(@"<GrandTotal>{0}</GrandTotal>", _objProducts[i].GrandTotal);
                sb.AppendFormat(@"<SpecialNotes>{0}</SpecialNotes>", EscapeXml(_objProducts[i].SpecialNotes));
                // For example, product 9 with 2 units at location 1 and 3 units at location 4
                // writes two LocationQuantities elements inside its Product element, each
                // repeating ProductID 9.
                if (nabcofunctionality && _objProducts[i].LocationQuatities != null)
                {
                    for (int j = 0; j < _objProducts[i].LocationQuatities.Length; j++)
                    {
                        sb.AppendFormat(@"<LocationQuantities>");
                        sb.AppendFormat(@"<ProductID>{0}</ProductID>", _objProducts[i].ID);
                        sb.AppendFormat(@"<LocationId>{0}</LocationId>", _objProducts[i].LocationQuatities[j].ID);
                        sb.AppendFormat(@"<Quantity>{0}</Quantity>", _objProducts[i].LocationQuatities[j].Quantity);
                        sb.AppendFormat(@"</LocationQuantities>");
                    }
                }
                sb.AppendFormat(@"</Product>");
            }
            sb.AppendFormat(@"</OrderProducts>");
            return sb.ToString();
        }

        /// <summary>
        /// Writes the address block for a save. Which address objects are read depends on
        /// IsBillOrShip and IsNabcofunctinality. Every address read must be non-null, along with
        /// its Country and State, because their IDs are written without checks.
        /// </summary>
        private string SerializableAddresstoXML(BO.Order _objOrder)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<OrderAddress>");
            sb.AppendFormat(@"<IsBillShip>{0}</IsBillShip>", _objOrder.IsBillOrShip);
            // When IsBillOrShip is true, one address serves for both billing and shipping, so only
            // a BillingAddress element is written. Otherwise both a billing and a shipping element
            // are written.
            if (_objOrder.IsBillOrShip)
            {
                sb.AppendFormat(@"<BillingAddress>");
                sb.AppendFormat(@"<ID>{0}</ID>", _objOrder.Address.ID);
                sb.AppendFormat(@"<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.Address.companyName));
                sb.AppendFormat(@"<FirstName>{0}</FirstName>", EscapeXml(_objOrder.Address.FirstName));
                sb.AppendFormat(@"<LastName>{0}</LastName>", EscapeXml(_objOrder.Address.LastName));
                sb.AppendFormat(@"<Address>{0}</Address>", EscapeXml(_objOrder.Address.AddressInfo));
                sb.AppendFormat(@"<Country>{0}</Country>", _objOrder.Address.Country.ID);
                sb.AppendFormat(@"<State>{0}</State>", _objOrder.Address.State.ID);
                sb.AppendFormat(@"<City>{0}</City>", EscapeXml(_objOrder.Address.CityName));
                sb.AppendFormat(@"<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.Address.ZipCode));
                sb.AppendFormat(@"<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.Address.PhoneNumber));
                sb.AppendFormat(@"<Fax>{0}</Fax>", EscapeXml(_objOrder.Address.Fax));
                sb.AppendFormat(@"<IsBill>{0}</IsBill>", _objOrder.Address.IsBilling);
                sb.AppendFormat(@"<IsShip>{0}</IsShip>", _objOrder.Address.IsShipping);
                sb.AppendFormat(@"<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.Address.NotificationEmail));
                sb.AppendFormat(@"</BillingAddress>");
            }
            else
            {


                // With the setting off, the order's own billing address is written as it stands,
                // including its IsBilling and IsShipping flags.
                if (!_objOrder.IsNabcofunctinality)
                {
                    sb.AppendFormat(@"<BillingAddress>");
                    sb.AppendFormat(@"<ID>{0}</ID>", _objOrder.Address.ID);
                    sb.AppendFormat(@"<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.Address.companyName));
                    sb.AppendFormat(@"<FirstName>{0}</FirstName>", EscapeXml(_objOrder.Address.FirstName));
                    sb.AppendFormat(@"<LastName>{0}</LastName>", EscapeXml(_objOrder.Address.LastName));
                    sb.AppendFormat(@"<Address>{0}</Address>", EscapeXml(_objOrder.Address.AddressInfo));
                    sb.AppendFormat(@"<Country>{0}</Country>", _objOrder.Address.Country.ID);
                    sb.AppendFormat(@"<State>{0}</State>", _objOrder.Address.State.ID);
                    sb.AppendFormat(@"<City>{0}</City>", EscapeXml(_objOrder.Address.CityName));
                    sb.AppendFormat(@"<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.Address.ZipCode));
                    sb.AppendFormat(@"<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.Address.PhoneNumber));
                    sb.AppendFormat(@"<Fax>{0}</Fax>", EscapeXml(_objOrder.Address.Fax));
                    sb.AppendFormat(@"<IsBill>{0}</IsBill>", _objOrder.Address.IsBilling);
                    sb.AppendFormat(@"<IsShip>{0}</IsShip>", _objOrder.Address.IsShipping);
                    sb.AppendFormat(@"<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.Address.NotificationEmail));
                    sb.AppendFormat(@"</BillingAddress>");
                }
                else
                {
                    // With this setting on, the billing element is built from the shipping address
                    // but carries ID 0 and IsBill true / IsShip false. The billing address on the
                    // order is not read at all on this path.
                    sb.AppendFormat(@"<BillingAddress>");
                    sb.AppendFormat(@"<ID>{0}</ID>", 0);//billing address hard coded as 0
                    sb.AppendFormat(@"<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.ShippingAddress.companyName));
                    sb.AppendFormat(@"<FirstName>{0}</FirstName>", EscapeXml(_objOrder.ShippingAddress.FirstName));
                    sb.AppendFormat(@"<LastName>{0}</LastName>", EscapeXml(_objOrder.ShippingAddress.LastName));
                    sb.AppendFormat(@"<Address>{0}</Address>", EscapeXml(_objOrder.ShippingAddress.AddressInfo));
                    sb.AppendFormat(@"<Country>{0}</Country>", _objOrder.ShippingAddress.Country.ID);
                    sb.AppendFormat(@"<State>{0}</State>", _objOrder.ShippingAddress.State.ID);
                    sb.AppendFormat(@"<City>{0}</City>", EscapeXml(_objOrder.ShippingAddress.CityName));
                    sb.AppendFormat(@"<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.ShippingAddress.ZipCode));
                    sb.AppendFormat(@"<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.ShippingAddress.PhoneNumber));
                    sb.AppendFormat(@"<Fax>{0}</Fax>", EscapeXml(_objOrder.ShippingAddress.Fax));
                    sb.AppendFormat(@"<IsBill>{0}</IsBill>", true);
                    sb.AppendFormat(@"<IsShip>{0}</IsShip>", false);
                    sb.AppendFormat(@"<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.ShippingAddress.NotificationEmail));
                    sb.AppendFormat(@"</BillingAddress>");

                }
                // The shipping element is written on both sub-paths of this branch, so
                // ShippingAddress must be set whenever IsBillOrShip is false.
                sb.AppendFormat(@"<ShippingAddress>");
                sb.AppendFormat(@"<ID>{0}</ID>", _objOrder.ShippingAddress.ID);
                sb.AppendFormat(@"<CompanyName>{0}</CompanyName>", EscapeXml(_objOrder.ShippingAddress.companyName));
                sb.AppendFormat(@"<FirstName>{0}</FirstName>", EscapeXml(_objOrder.ShippingAddress.FirstName));
                sb.AppendFormat(@"<LastName>{0}</LastName>", EscapeXml(_objOrder.ShippingAddress.LastName));
                sb.AppendFormat(@"<Address>{0}</Address>", EscapeXml(_objOrder.ShippingAddress.AddressInfo));
                sb.AppendFormat(@"<Country>{0}</Country>", _objOrder.ShippingAddress.Country.ID);
                sb.AppendFormat(@"<State>{0}</State>", _objOrder.ShippingAddress.State.ID);
                sb.AppendFormat(@"<City>{0}</City>", EscapeXml(_objOrder.ShippingAddress.CityName));
                sb.AppendFormat(@"<ZipCode>{0}</ZipCode>", EscapeXml(_objOrder.ShippingAddress.ZipCode));
                sb.AppendFormat(@"<PhoneNumber>{0}</PhoneNumber>", EscapeXml(_objOrder.ShippingAddress.PhoneNumber));
                sb.AppendFormat(@"<Fax>{0}</Fax>", EscapeXml(_objOrder.ShippingAddress.Fax));
                sb.AppendFormat(@"<IsBill>{0}</IsBill>", _objOrder.ShippingAddress.IsBilling);
                sb.AppendFormat(@"<IsShip>{0}</IsShip>", _objOrder.ShippingAddress.IsShipping);
                sb.AppendFormat(@"<NotificationMail>{0}</NotificationMail>", EscapeXml(_objOrder.ShippingAddress.NotificationEmail));
                sb.AppendFormat(@"</ShippingAddress>");
            }
            sb.AppendFormat(@"</OrderAddress>");

            return sb.ToString();
        }

        /// <summary>
        /// Returns null when there is no coupon dictionary, and an empty OrderCoupon element when
        /// the dictionary is empty.
        /// </summary>
        private string SerializeCouponstoXML(Dictionary<int, string> information)
        {
            if (information != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"<OrderCoupon>");
                // For a dictionary holding promotions 5 and 11 the output has one coupon element
                // for each, such as
                // <OrderCoupon><coupon><ID>5</ID></coupon><coupon><ID>11</ID></coupon></OrderCoupon>.
                // The coupon codes themselves are not sent.
                foreach (var item in information)
                {
                    sb.AppendFormat(@"<coupon>");
                    sb.AppendFormat(@"<ID>{0}</ID>", item.Key);
                    sb.AppendFormat(@"</coupon>");
                }
                sb.AppendFormat(@"</OrderCoupon>");
                return sb.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null for a null customer rather than an empty element.
        /// </summary>
        private string SerializeCustomerToXml(BO.Customer.Detail objCustomer)
        {
            if (objCustomer != null)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"<Customer>");
                sb.AppendFormat(@"<Id>{0}</Id>", objCustomer.ID);
                sb.AppendFormat(@"<IsGuest>{0}</IsGuest>", objCustomer.IsGuest);
                sb.AppendFormat(@"<EmailId>{0}</EmailId>", EscapeXml(objCustomer.EmailID));
                sb.AppendFormat(@"</Customer>");
                return sb.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the payment ID, the escaped PO number and the payment type ID. Unlike the coupon
        /// and customer serializers there is no null check, so payment and payment.Type must both
        /// be set before saving.
        /// </summary>
        private string SerializePaymenttoXML(BO.Payment payment)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<Payment>");
            sb.AppendFormat(@"<ID>{0}</ID>", payment.ID);
            sb.AppendFormat(@"<PONumber>{0}</PONumber>", EscapeXml(payment.PONumber));
            sb.AppendFormat(@"<PaymentTypeID>{0}</PaymentTypeID>", payment.Type.ID);
            sb.AppendFormat(@"</Payment>");
            return sb.ToString();

        }
        /// <summary>
        /// Only the website ID is sent. For website 3 the output is
        /// &lt;Website&gt;&lt;ID&gt;3&lt;/ID&gt;&lt;/Website&gt;.
        /// </summary>
        private string SerializableWebsitetoXML(BO.DealerPortal.Website objWebsite)
        {
               StringBuilder sb = new StringBuilder();
               sb.AppendFormat(@"<Website>");
               sb.AppendFormat(@"<ID>{0}</ID>", objWebsite.ID);
               sb.AppendFormat(@"</Website>");
               return sb.ToString();  
        }
        #endregion
        /// <summary>
        /// To save/Update orders for Dealer
        /// </summary>
        /// <param name="objWebsite">Website holding the order</param>
        /// <returns></returns>
        public BO.DealerPortal.Website SaveandUpdateDealerOrder(BO.DealerPortal.Website objWebsite, string emailID,int userId)
        {
            BO.DealerPortal.Website objResult = null;
            // This flag is fixed at false here, so no location quantities are written into the
            // order's product XML.
            bool nabcofunctionality = false;
            // Each part of the order is serialized on its own. SerializeCouponstoXML and
            // SerializeCustomerToXml can return null, and that null is passed to the data layer as
            // is.
            string website = SerializableWebsitetoXML(objWebsite);
            string objorder = SerializableOrdertoXMl(objWebsite.Order);
            // Each product needs a UOM with a Name. The escaped name is written to Uom.
            string products = SerializableOrderProductstoXMl(objWebsite.Order.Products, nabcofunctionality);
            string address = SerializableAddresstoXML(objWebsite.Order);
            string promotions = SerializeCouponstoXML(objWebsite.Order.AppliedCoupons);
            string customer = SerializeCustomerToXml(objWebsite.Order.Customer);
            string payment = SerializePaymenttoXML(objWebsite.Order.Payment);

            // All parts of the order are sent to a single save call, so they are stored together.
            DataSet ds = objManager.SaveandUpdateDealerOrder(website, objorder, products, address, promotions, customer, payment, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                // Field<bool> and Field<int> throw InvalidCastException on a DBNull value, so
                // every row returned by the save must carry non-null IsBilling, IsShipping and
                // addressid columns.
                var lstBillAddressIds = dt.AsEnumerable().Where(table => table.Field<bool>("IsBilling")).
                                Select(table => new { AddressID = table.Field<int>("addressid") }).ToList();
                var lstShipAddressIds = dt.AsEnumerable().Where(table => table.Field<bool>("IsShipping")).
                               Select(table => new { AddressID = table.Field<int>("addressid") }).ToList();

                CDataRow drrow = null;
                // The returned Website is built from the first row of the save result, the same
                // table whose rows supplied the address IDs above.
                drrow = new CDataRow(dt.Rows[0]);
                objResult = new BO.DealerPortal.Website(drrow);
                if (lstBillAddressIds.Count() > 0)
                {
                    // The address IDs produced by the save are written back into the caller's
                    // address objects, so the next save sends those IDs instead of 0. Only the
                    // first billing row and the first shipping row are used.
                    objWebsite.Order.Address.ID = lstBillAddressIds.FirstOrDefault().AddressID;
                }
                if (lstShipAddressIds.Count() > 0)
                {
                    objWebsite.Order.ShippingAddress.ID = lstShipAddressIds.FirstOrDefault().AddressID;
                }
            }
            // Null when the save result fails validation. In that case the caller's address IDs
            // are left unchanged.
            return objResult;
        }

        #endregion

        #region Orders For dealer Tracking for PODetail page

        #region serialize functions
        /// <summary>
        /// Each product sends its tracking number and carrier ID, and the carrier ID is taken from
        /// ShippingTrackingNumber.ID.
        /// </summary>
        private string SerializableOrderTrackingNo(BO.Product[] objProduct)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < objProduct.Length; i++)
            {
                // For product 12 with tracking number TRK1 and carrier 2 the output is
                // <ProductShippingTracking><ProductID>12</ProductID><TrackingNo>TRK1</TrackingNo><CarrierId>2</CarrierId></ProductShippingTracking>.
                // Elements are appended with no root.
                sb.AppendFormat(@"<ProductShippingTracking>");
                sb.AppendFormat(@"<ProductID>{0}</ProductID>", objProduct[i].ID);
                sb.AppendFormat(@"<TrackingNo>{0}</TrackingNo>", EscapeXml(objProduct[i].ShippingTrackingNumber.TrackingNo));
                sb.AppendFormat(@"<CarrierId>{0}</CarrierId>", objProduct[i].ShippingTrackingNumber.ID);
                sb.AppendFormat(@"</ProductShippingTracking>");
            }
            return sb.ToString();
        }
        #endregion

        /// <summary>
        /// To update the shipping tracking numbers of a dealer order
        /// </summary>
        /// <param name="objWebsite">Website holding the order</param>
        /// <param name="objProduct">Products with their tracking numbers</param>
        /// <returns></returns>
        public BO.DealerPortal.Website UpdateDealerShippingandTrackingNo(BO.DealerPortal.Website objWebsite, BO.Product[] objProduct, int userId)
        {
            BO.DealerPortal.Website objResult = null;
            string shippingandTracking = SerializableOrderTrackingNo(objProduct);
            // Only the website ID, the order ID and the tracking XML are sent. The rest of
            // objWebsite is read only after the update, to pick the tracking number shown.
            DataSet ds = objManager.UpdateDealerShippingandTrackingNo(objWebsite.ID,objWebsite.Order.ID, shippingandTracking, userId);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                // The order is reloaded after the update so that the product list and totals
                // reflect what is now stored.
                BO.DealerPortal.Website objTempResult = GetDealerOrderDetailsByID(objWebsite.ID,objWebsite.Order.ID,userId);
                // The Website fields come from the first row of the update result, while the Order
                // comes from the reload, so the returned object mixes both sources.
                DataTable dt = ds.Tables[0];
                CDataRow drrow = new CDataRow(dt.Rows[0]);
                objResult = new BO.DealerPortal.Website(drrow);
                // objResult.Order and objTempResult.Order refer to the same object, so the
                // tracking flag, product narrowing and totals set below through
                // objTempResult.Order all appear in the returned result.
                objResult.Order = objTempResult.Order;
                if (objTempResult.Order != null)
                {
                    objTempResult.Order.OrderProductTrackingCount = false;
                    // The tracking number shown is the one from the first product sent.
                    objTempResult.Order.TrackingNo = Utility.ToString(objWebsite.Order.Products.FirstOrDefault().ShippingTrackingNumber.TrackingNo);
                    // When every product of the order was sent tracking data, the order is flagged
                    // as fully tracked. Otherwise the products are narrowed to the tracked ones
                    // and the totals are recomputed over just those.
                    if (objTempResult.Order.Products.Count() == objProduct.Count())
                    {
                        objTempResult.Order.OrderProductTrackingCount = true;
                    }
                    else
                    {
                        // This is an inner join on product ID, so order products missing from
                        // objProduct are dropped. An ID sent twice in objProduct yields that
                        // product twice.
                        objTempResult.Order.Products = objTempResult.Order.Products.Join(
                            objProduct,
                            x => x.ID,
                            y => y.ID,
                            (x, y) => x
                            ).ToArray();

                        if (objTempResult.Order.Products != null)
                        {
                            decimal grandtotal = 0.0M, discount = 0.0M, total = 0.0M;
                            // The sums cover only the tracked products left after the join. Tax,
                            // shipping and handling are not part of the Total computed here.
                            for (int i = 0; i < objTempResult.Order.Products.Length; i++)
                            {
                                grandtotal += objTempResult.Order.Products[i].SubTotal;
                                discount += objTempResult.Order.Products[i].Discount;
                            }
                            // Total is the sum of the subtotals minus the sum of the discounts
                            // over the tracked products. For example, subtotals 100 and 50 with a
                            // discount of 10 give 140.
                            total = grandtotal - discount;
                            objTempResult.Order.SubTotal = grandtotal;
                            objTempResult.Order.Discount = discount;
                            objTempResult.Order.Total = total;
                        }
                    }
                }

            }
            // Null when the update returns no rows, and no reload happens in that case.
            return objResult;
        }
        /// <summary>
        /// To Get All Orders Tracking Details
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="_orderId"></param>
        /// <param name="objPage"></param>
        /// <returns></returns>
        public CustomGrid GetAllDealerTrackingByOrderId(int websiteid, int _orderId, PageingSorting objPage, int userId, string filter)
        {
            // Fills the tracking grid for one order one page at a time. Each row of table 0
            // becomes a BO.Product. Null is returned when the DataSet fails validation.
            CustomGrid result = null;
            DataSet ds = objManager.GetAllDealerTrackingByOrderId(websiteid, _orderId, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                result = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.Product[] obj = new BO.Product[count];
                CDataRow rows = null;
                for (int i = 0; i < count; i++)
                {
                    rows = new CDataRow(dt.Rows[i]);
                    obj[i] = new BO.Product(rows);

                }
                result.Products = obj;
                // Table 1 holds the total tracking-row count for paging.
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }
        #endregion

        #region Update Order Status for Dealer
        /// <summary>
        /// Returns null when the status update gives back no rows.
        /// </summary>
        public BO.DealerPortal.Website UpdateStatusByDealerOrderId(int websiteId, int orderId, int statusId, int userId)
        {
            BO.DealerPortal.Website result = null;
            DataSet ds = objManager.UpdateStatusByDealerOrderId(websiteId, orderId, statusId, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow rows = null;
                rows = new CDataRow(dt.Rows[0]);
                result = new BO.DealerPortal.Website(rows);
            }
            return result;
        }
        #endregion
        #endregion

        #region Quotes for Dealer portal
        /// <summary>
        /// Lists the orders created from one quote, one page at a time, each with its products.
        /// Table 0 holds the orders, table 1 the total count and table 2 a flat list of products
        /// tagged with their order.
        /// </summary>
        public CustomGrid GetDealerOrderDetailsByQuoteID(int quoteID, int websiteId, PageingSorting objPage, int userID,string filter)
        {
            CustomGrid result = null;
            DataSet ds = objManager.GetDealerOrderDetailsByQuoteID(quoteID, websiteId, objPage, userID, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                result = new CustomGrid();
                int count = dt.Rows.Count;
                BO.Order[] objOrder = new BO.Order[count];
                BO.Product[] objProducts = null;
                // Products come in one flat table and are assigned to each order by Order.ID.
                if (Utility.ValidateDataTable(ds.Tables[2]))
                {
                    int pcount = ds.Tables[2].Rows.Count;
                    objProducts = new BO.Product[pcount];
                    for (int j = 0; j < pcount; j++)
                    {
                        objProducts[j] = new BO.Product(new CDataRow(ds.Tables[2].Rows[j]));
                    }
                }
                for (int i = 0; i < count; i++)
                {
                    // Products are assigned with x.Order.ID, so every product built from table 2
                    // must carry a non-null Order for this filter to run.
                    objOrder[i] = new BO.Order(new CDataRow(dt.Rows[i]));
                    if (objProducts != null)
                    {
                        // An order with no matching products gets an empty array, not null. It
                        // still passes the null check below and ends up with empty ProductItemNo
                        // and ProductID strings.
                        objOrder[i].Products = objProducts.Where(x => x.Order.ID == objOrder[i].ID).ToArray();
                    }

                }
                result.Order = objOrder;
                foreach (BO.Order item in result.Order)
                {
                    if (item.Products != null)
                    {
                        // The item numbers and IDs of an order are joined with ", ". For example,
                        // A1 and B2 give "A1, B2".
                        string names = string.Join(", ", item.Products.Select(x => x.ItemNo).ToArray());
                        string id = string.Join(", ", item.Products.Select(x => x.ID).ToArray());
                        item.ProductItemNo = names.TrimEnd(',');
                        item.ProductID = id.TrimEnd(',');
                    }

                }
                // Table 1 holds the total order count for the quote, for paging.
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }

        /// <summary>
        /// Prices products for a quote from the catalogue. Only the IDs are sent, rows come back
        /// one per attribute, and each caller product with a match gets ItemNo, attributes, Price,
        /// CustomPrice, Quantity and SubTotal by the shared pricing rule.
        /// </summary>
        public BO.Product[] GetDealerPriceforProducts(BO.Product[] objProduct, int userID)
        {
            // The input array is returned unchanged when no prices come back.
            BO.Product[] objResult = objProduct;
            List<BO.Product> lstProducts = new List<BO.Product>();
            // The request body is the QuoteOrderProducts list built by
            // SerializeQuoteOrderProductToXml, the same form the quote-to-order conversion sends.
            DataSet ds = objManager.GetDealerPriceforProducts(SerializeQuoteOrderProductToXml(objProduct), userID);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.Product[] objPriceProducts = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objPriceProducts[i] = new BO.Product(row);
                    objPriceProducts[i].ProductAttribute = new ProductAttribute(row);
                }
                var Categories = from item in objPriceProducts
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    lstProducts.Add((from x in items
                                     select new BO.Product
                                     {
                                         ID = x.ID,
                                         ItemNo = x.ItemNo,
                                         UOM = x.UOM,
                                         ProductAttributes = (from item in items select item.ProductAttribute).ToList()
                                     }).FirstOrDefault());
                }
                // The caller's product objects are updated in place and the same array is
                // returned. Products the price query did not return are left exactly as passed in.
                foreach (BO.Product obj in objProduct)
                {
                    BO.Product product = lstProducts.Where(x => x.ID == obj.ID).FirstOrDefault();
                    if (product != null)
                    {
                        obj.ItemNo = product.ItemNo;
                        obj.ProductAttributes = product.ProductAttributes;
                        obj.Quantity = (obj.Quantity != 0) ? (obj.Quantity) : 1;
                        decimal price = 0.00M;
                        if (product.ProductAttributes.Where(x => x.Name.ToLower() == "price").Count() != 0)
                        {
                            price = Utility.ToDecimal(product.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) != 0.00M ? Utility.ToDecimal(product.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) : 0.00M;
                        }
                        obj.Price = price;
                        obj.CustomPrice = (obj.CustomPrice != 0.00M) ? (obj.CustomPrice) : price;
                        // Same rule as in order pricing: a quantity of 0 becomes 1, a custom price
                        // of 0 becomes the catalogue price, and SubTotal = Quantity × CustomPrice.
                        // For example, quantity 4 at a custom price of 2.50 gives 10.00.
                        obj.SubTotal = obj.Quantity * obj.CustomPrice;
                    }
                }
                objResult = objProduct;
            }
            return objResult;
        }

        #region Advance Product Search for Quote
        /// <summary>
        /// Prices the caller's products for a quote and returns them on a new Website's Quote,
        /// together with the customer from table 1. Products with a catalogue match are updated in
        /// place. operStatus chooses between an ERP path, which also loads UOMs and location stock,
        /// and the catalogue "price" attribute path.
        /// </summary>
        public BO.DealerPortal.Website GetPriceQuantityforDealerProducts(BO.Product[] objProduct, BO.Customer.Detail objCus, int userID)
        {
            List<BO.Product> lstProducts = new List<BO.Product>();
            string strXmlProduct = SerializeQuoteOrderProductCusToXml(objProduct, objCus);
            DataSet ds = objManager.GetPriceforProducts(strXmlProduct, userID);
            bool isNabcofunctionality = false, bERPStatus = false;
            // The ERP client is created on each call and closed with CloseOrAbort just before the
            // method returns, whichever pricing path ran.
            P21PriceServiceReference.P21ERPServiceClient objERP = new P21PriceServiceReference.P21ERPServiceClient();
            SiteSetting[] configSettings = objCustomerBLL.ConfigurationGetSiteSettings();
            bERPStatus = false;
            // Both settings are read by exact name. FirstOrDefault yields null when a name is
            // missing, and reading Value then throws, so both must exist in the site settings.
            string CompanyName = configSettings.Where(x => x.Name == "DealerName").FirstOrDefault().Value;
            isNabcofunctionality = Utility.ToBool(configSettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            bool operStatus = false;
            // The ERP pricing path runs only when operStatus is true. Otherwise the price comes
            // from the catalogue "price" attribute in the else branch below.
            if (Utility.ToBool(bERPStatus))
            {
                operStatus = true;
            }
            BO.DealerPortal.Website objQuote = new BO.DealerPortal.Website();
            objQuote.Quote = new Quote();

            // The customer is read before the products, because the ERP path uses its
            // DefaultLocation, AccountNo and BackupLocation.
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                BO.Customer.Detail objcus = null;
                DataTable dt1 = ds.Tables[1];
                CDataRow row1 = null;
                row1 = new CDataRow(dt1.Rows[0]);
                objcus = new BO.Customer.Detail(row1);
                objQuote.Quote.Customer = objcus;
            }
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].ProductAttribute = new ProductAttribute(row);
                }
                var Categories = from item in objResult
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    lstProducts.Add((from x in items
                                     select new BO.Product
                                     {
                                         ID = x.ID,
                                         ItemNo = x.ItemNo,
                                         UOM = x.UOM,
                                         ProductAttributes = (from item in items select item.ProductAttribute).ToList()
                                     }).FirstOrDefault());
                }

                decimal price = 0.00M;
                foreach (BO.Product obj in objProduct)
                {
                    BO.Product product = lstProducts.Where(x => x.ID == obj.ID).FirstOrDefault();
                    if (product != null)
                    {
                        obj.ItemNo = product.ItemNo;
                        obj.ProductAttributes = product.ProductAttributes;
                        // This branch takes its price, its UOMs and its location stock from the
                        // ERP result, not from the catalogue attributes.
                        if (operStatus)
                        {
                            // The ERP request passes the product's item number, the customer's
                            // default location and account number, and the DealerName setting. The
                            // remaining arguments are fixed values.
                            P21ERPService.ResultOfArrayOfProductNGhTJ_P8K result = objERP.Get_Product_Detail(obj.ItemNo,
                       "", objQuote.Quote.Customer.DefaultLocation, objQuote.Quote.Customer.AccountNo, CompanyName,
                       "", "1", "PUQ", null, null);

                            // A non-null errorMessage from the ERP call leaves price at its
                            // current value. The UOM and stock block further down is skipped as
                            // well.
                            if (result.errorMessage == null)
                            {
                                if (bERPStatus)
                                {

                                    // Only the first entry of the ERP result supplies the price,
                                    // and obj.Price is set to it straight away.
                                    price = result.resultobj.FirstOrDefault().price;
                                    obj.Price = price;
                                }
                            }

                            // On this path the display description follows the same rule as the
                            // order details: a non-empty Short_Description first, then a non-empty
                            // Description, and otherwise the current value is kept.
                            if (product.ProductAttributes != null)
                            {
                                if (product.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(product.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                                    {
                                        obj.Description = product.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                                    }
                                    else
                                    {
                                        if (product.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                        {
                                            if (!string.IsNullOrEmpty(product.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                            {
                                                obj.Description = product.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                            }
                                        }
                                    }

                                }
                                if (product.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                                {
                                    if (product.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                    {
                                        if (!string.IsNullOrEmpty(product.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                        {
                                            obj.Description = product.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                        }
                                    }
                                }
                            }
                            //UOMs and location quantities from the ERP
                            if (Utility.ToBool(isNabcofunctionality) && result.errorMessage == null)
                            {

                                // Each UOM of the first ERP result entry becomes a BO.UOM with its
                                // name and unit size. These replace obj.UOMs wholesale.
                                List<BO.UOM> lstUoms = new List<BO.UOM>();
                                for (int i = 0; i < result.resultobj.FirstOrDefault().UOM.Count(); i++)
                                {
                                    BO.UOM objUOM = new BO.UOM();
                                    objUOM.Name = result.resultobj.FirstOrDefault().UOM[i].uom;
                                    objUOM.Quatity = result.resultobj.FirstOrDefault().UOM[i].unit_size;
                                    lstUoms.Add(objUOM);
                                }
                                obj.UOMs = lstUoms;

                                List<Location> lstProductLoc = new List<Location>();
                                Location locstore = null;
                                Location locBackUP = null;
                                // Stock comes from the qty list of the first ERP result entry.
                                // Each entry with nonzero stock becomes a Location carrying its ID
                                // and available quantity.
                                for (int i = 0; i < result.resultobj.FirstOrDefault().qty.Count(); i++)
                                {
                                    // Locations reporting zero stock are left out entirely. They
                                    // never appear in LocationQuatities and never add to
                                    // MaxQuantity.
                                    if (result.resultobj.FirstOrDefault().qty[i].qty != 0)
                                    {
                                        Location loc = new Location();
                                        loc.ID = result.resultobj.FirstOrDefault().qty[i].location_id;
                                        loc.AvailableQty = result.resultobj.FirstOrDefault().qty[i].qty;
                                        // Any quantity the user already entered for a location is
                                        // carried over onto the fresh stock figure, so re-pricing
                                        // does not wipe those entries.
                                        if (obj.LocationQuatities != null)
                                        {
                                            if (obj.LocationQuatities.Where(x => x.ID == result.resultobj.FirstOrDefault().qty[i].location_id).FirstOrDefault() != null)
                                            {
                                                loc.Quantity = obj.LocationQuatities.Where(x => x.ID == result.resultobj.FirstOrDefault().qty[i].location_id).FirstOrDefault().Quantity;
                                            }
                                        }

                                        lstProductLoc.Add(loc);
                                    }
                                }
                                // The maximum orderable quantity is the stock at the customer's
                                // default location plus the stock at the backup location. For
                                // example, 5 at the default and 3 at the backup give 8.
                                locstore = lstProductLoc.Where(x => x.ID == objQuote.Quote.Customer.DefaultLocation).FirstOrDefault();
                                if (locstore != null)
                                {
                                    obj.MaxQuantity = locstore.AvailableQty;
                                }
                                locBackUP = lstProductLoc.Where(x => x.ID == objQuote.Quote.Customer.BackupLocation).FirstOrDefault();
                                if (locBackUP != null)
                                {
                                    // When both locations hold stock the two figures add up. When
                                    // only the backup location holds stock, MaxQuantity becomes
                                    // the backup stock alone, because the default location's part
                                    // counts as 0.
                                    obj.MaxQuantity = (locstore != null ? obj.MaxQuantity : 0) + locBackUP.AvailableQty;
                                }
                                // GetStoreLocations adds store names and keeps only locations the
                                // store list knows, so the fallback sum below covers known stores
                                // only.
                                obj.LocationQuatities = GetStoreLocations(lstProductLoc);
                                // When neither the default nor the backup location holds stock,
                                // the maximum falls back to the total over all known store
                                // locations. For example, stores holding 2, 4 and 1 give 7.
                                if (obj.MaxQuantity == 0 && obj.LocationQuatities.Count() != 0)
                                {
                                    foreach (Location l in obj.LocationQuatities)
                                    {
                                        obj.MaxQuantity = obj.MaxQuantity + l.AvailableQty;
                                    }
                                }
                            }
                            obj.Price = price;
                            obj.CustomPrice = (obj.CustomPrice != 0.00M) ? (obj.CustomPrice) : price;
                            obj.Quantity = (obj.Quantity != 0) ? (obj.Quantity) : 1;
                            // For example, quantity 2 at an ERP price of 7.25 with no custom price
                            // gives a subtotal of 14.50.
                            obj.SubTotal = obj.Quantity * obj.CustomPrice;
                        }
                        else
                        {

                            obj.ProductAttributes = product.ProductAttributes;

                            obj.Quantity = (obj.Quantity != 0) ? (obj.Quantity) : 1;
                            price = 0.00M;
                            if (product.ProductAttributes.Where(x => x.Name.ToLower() == "price").Count() != 0)
                            {
                                price = Utility.ToDecimal(product.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) != 0.00M ? Utility.ToDecimal(product.ProductAttributes.Where(x => x.Name.ToLower() == "price").FirstOrDefault().NumericValues) : 0.00M;

                            }
                            obj.Price = price;
                            obj.CustomPrice = (obj.CustomPrice != 0.00M) ? (obj.CustomPrice) : price;
                            obj.SubTotal = obj.Quantity * obj.CustomPrice;
                        }

                    }
                }
                // The setting is copied onto the quote so that a later save sends it. Products is
                // the caller's array, now priced in place.
                objQuote.Quote.IsNabcofunctinality = isNabcofunctionality;
                objQuote.Quote.Products = objProduct;
            }
            objERP.CloseOrAbort();
            return objQuote;
        }

       
        #region Serialize
        /// <summary>
        /// Writes the same product list as SerializeQuoteOrderProductToXml, followed by a
        /// Customer/ID element, with no single root. objCus must be non-null.
        /// </summary>
        private string SerializeQuoteOrderProductCusToXml(BO.Product[] objProduct, BO.Customer.Detail objCus)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<QuoteOrderProducts>");
            for (int i = 0; i < objProduct.Length; i++)
            {
                sb.AppendFormat(@"<Products>");
                sb.AppendFormat(@"<ID>{0}</ID>", objProduct[i].ID);
                sb.AppendFormat(@"</Products>");
            }
            sb.AppendFormat(@"</QuoteOrderProducts>");
            sb.AppendFormat(@"<Customer>");
            sb.AppendFormat(@"<ID>{0}</ID>", objCus.ID);
            sb.AppendFormat(@"</Customer>");
            return sb.ToString();
        }

        /// <summary>
        /// Takes the stock entries built from the ERP result, copies Name, City and State from the
        /// matching store rows, and returns only the entries that matched. For example, stock at
        /// locations 1, 2 and 9, with stores 1 and 2 known, returns two entries. The store query
        /// must return rows, because objLocs is enumerated without a null check.
        /// </summary>
        private Location[] GetStoreLocations(List<Location> locQuantities)
        {
            Location[] objLocs = null;
            DataSet ds = objManager.GetStoreLocations();
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                Location[] obj = new Location[count];
                // Store locations are read on every call, so each product that is priced re-reads
                // the store list.
                CDataRow rows = null;
                rows = new CDataRow(dt.Rows[0]);
                for (int i = 0; i < count; i++)
                {
                    rows = new CDataRow(dt.Rows[i]);
                    obj[i] = new Location(rows);


                }
                objLocs = obj;
            }
            // Store details are copied onto the matching stock entries by ID. The store table is
            // only read to fill Name, City and State.
            foreach (Location loc in objLocs)
            {
                foreach (Location locQty in locQuantities)
                {
                    if (locQty.ID == loc.ID)
                    {
                        locQty.Name = loc.Name;
                        locQty.City = loc.City;
                        locQty.State = loc.State;
                    }
                }
            }

            // Only locations that matched a store row received a Name. Stock at locations the
            // store list does not know is therefore dropped here.
            locQuantities = locQuantities.Where(x => x.Name != null).ToList();
            return locQuantities.ToArray();
        }
        #endregion
        #endregion

        #region Save And Update Quote
        #region serialize functions
        /// <summary>
        /// Writes the quote header nested inside its Website element. Quote.Status and Quote.user
        /// must be non-null, because their IDs are read without checks.
        /// </summary>
        private string SerializeWebToXml(BO.DealerPortal.Website objQuote)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<Website>");
            sb.AppendFormat(@"<ID>{0}</ID>", objQuote.ID);
            sb.AppendFormat(@"<Quote>");
            sb.AppendFormat(@"<ID>{0}</ID>", objQuote.Quote.ID);
            sb.AppendFormat(@"<Total>{0}</Total>", objQuote.Quote.Total);
            sb.AppendFormat(@"<StatusId>{0}</StatusId>", objQuote.Quote.Status.ID);
            sb.AppendFormat(@"<CreatedBy>{0}</CreatedBy>", objQuote.Quote.user.ID);
            sb.AppendFormat(@"<LandavexEnable>{0}</LandavexEnable>", objQuote.Quote.IsNabcofunctinality);
            sb.AppendFormat(@"</Quote>");
            sb.AppendFormat(@"</Website>");
            return sb.ToString();
        }
        /// <summary>
        /// Writes each quote line with prices, quantity, UOM UID, totals and notes inside
        /// QuoteReferenceProducts. Unlike the order product XML, it sends no Discount or Tax
        /// elements. Each product needs a UOM.
        /// </summary>
        private string SerializeQuoteProductToXml(BO.Product[] objProduct,bool nabcofunctionality)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<QuoteReferenceProducts>");
            for (int i = 0; i < objProduct.Length; i++)
            {
                sb.AppendFormat(@"<Products>");
                sb.AppendFormat(@"<ID>{0}</ID>", objProduct[i].ID);
                sb.AppendFormat(@"<OriginalPrice>{0}</OriginalPrice>", objProduct[i].Price);
                sb.AppendFormat(@"<CustomPrice>{0}</CustomPrice>", objProduct[i].CustomPrice);
                sb.AppendFormat(@"<Qty>{0}</Qty>", objProduct[i].Quantity);
                // Here the UOM is written as its UID, while the order XML writes its name instead.
                sb.AppendFormat(@"<UomId>{0}</UomId>", objProduct[i].UOM.UID);
                sb.AppendFormat(@"<Subtotal>{0}</Subtotal>", objProduct[i].SubTotal);
                sb.AppendFormat(@"<GrandTotal>{0}</GrandTotal>", objProduct[i].GrandTotal);
                sb.AppendFormat(@"<SpecialNotes>{0}</SpecialNotes>", EscapeXml(objProduct[i].SpecialNotes));
                // Location quantities are nested inside each product only when the setting is on
                // and the product has some.
                if (nabcofunctionality && objProduct[i].LocationQuatities != null)
                {
                    for (int j = 0; j < objProduct[i].LocationQuatities.Length; j++)
                    {
                        sb.AppendFormat(@"<LocationQuantities>");
                        sb.AppendFormat(@"<ProductID>{0}</ProductID>", objProduct[i].ID);
                        sb.AppendFormat(@"<LocationId>{0}</LocationId>", objProduct[i].LocationQuatities[j].ID);
                        sb.AppendFormat(@"<Quantity>{0}</Quantity>", objProduct[i].LocationQuatities[j].Quantity);
                        sb.AppendFormat(@"</LocationQuantities>");
                    }
                }
                sb.AppendFormat(@"</Products>");
            }
            sb.AppendFormat(@"</QuoteReferenceProducts>");
            return sb.ToString();
        }

        /// <summary>
        /// Writes each selected customer's ID, guest flag and escaped email inside
        /// SelectedCustomers. An empty array gives
        /// &lt;SelectedCustomers&gt;&lt;/SelectedCustomers&gt;, and a null array throws.
        /// </summary>
        private string SerializeSelectedCustomerToXml(BO.Customer.Detail[] objCustomer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<SelectedCustomers>");
            for (int i = 0; i < objCustomer.Length; i++)
            {
                sb.AppendFormat(@"<Customer>");
                sb.AppendFormat(@"<Id>{0}</Id>", objCustomer[i].ID);
                sb.AppendFormat(@"<IsGuest>{0}</IsGuest>", objCustomer[i].IsGuest);
                sb.AppendFormat(@"<EmailId>{0}</EmailId>", EscapeXml(objCustomer[i].EmailID));
                sb.AppendFormat(@"</Customer>");
            }
            sb.AppendFormat(@"</SelectedCustomers>");
            return sb.ToString();
        }

        /// <summary>
        /// Wraps the quote's comment text, escaped, in QuoteComments. A null comment becomes an
        /// empty comments element through EscapeXml.
        /// </summary>
        private string SerializeQuoteCommentsToXml(Quote objQuote)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<QuoteComments>");
            sb.AppendFormat(@"<comments>{0}</comments>", EscapeXml(objQuote.Comments));
            sb.AppendFormat(@"</QuoteComments>");
            return sb.ToString();
        }
        #endregion
        /// <summary>
        /// To save/Update quotes for Dealer
        /// </summary>
        /// <param name="quoteInfo">Website holding the quote</param>
        /// <returns></returns>
        public BO.DealerPortal.Website SaveAndUpdateQuotesForDealer(BO.DealerPortal.Website quoteInfo, BO.Customer.Detail[] objCustomer, BO.Product[] objProduct, int userId)
        {
            // The result always carries a Quote, so callers get an empty Quote rather than null
            // when the save fails validation.
            BO.DealerPortal.Website objResult = new BO.DealerPortal.Website();
            objResult.Quote = new Quote();

            bool isNabcofunctionality = false;
            BO.SiteSetting[] configSettings = objCustomerBLL.ConfigurationGetSiteSettings();
            // The setting must exist, because FirstOrDefault().Value throws when it is missing.
            isNabcofunctionality = Utility.ToBool(configSettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            objResult.Quote.IsNabcofunctinality = isNabcofunctionality;
            // The flag is written onto the incoming quote so that SerializeWebToXml sends it as
            // LandavexEnable.
            quoteInfo.Quote.IsNabcofunctinality = isNabcofunctionality;
            string webout = SerializeWebToXml(quoteInfo);
            string strXmlProducts = SerializeQuoteProductToXml(objProduct, isNabcofunctionality);
            string strXmlSelectedCustomers = SerializeSelectedCustomerToXml(objCustomer);
            string strXmQuoteComments = SerializeQuoteCommentsToXml(quoteInfo.Quote);
            // The header, lines, selected customers and comments go to one save call as four
            // separate XML fragments.
            DataSet ds = objManager.SaveAndUpdateQuotesForDealer(webout, strXmlProducts, strXmlSelectedCustomers, strXmQuoteComments, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dtAddQuote = ds.Tables[0];
                CDataRow dr1 = null;
                dr1 = new CDataRow(dtAddQuote.Rows[0]);
                // The saved quote is read from the first row of table 0 and replaces the empty
                // Quote set above.
                objResult.Quote = new Quote(dr1);
            }
            return objResult;
        }
        #endregion

        #region Product List
        /// <summary>
        /// Fills the quote management grid one page at a time. Each row becomes a Website with its
        /// Quote, both built from the same row, and table 1 gives the total count for paging.
        /// </summary>
        public CustomGrid GetDealerManageQuotes(int websiteid, PageingSorting objPage, int userId, string filter)
        {
            CustomGrid result = null;
            DataSet ds = objManager.GetDealerManageQuotes(websiteid, objPage, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                result = new CustomGrid();
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                BO.DealerPortal.Website[] obj = new BO.DealerPortal.Website[count];
                CDataRow rows = null;
                for (int i = 0; i < count; i++)
                {
                    rows = new CDataRow(dt.Rows[i]);
                    obj[i] = new BO.DealerPortal.Website(rows);
                    obj[i].Quote = new Quote(rows);
                }
                result.Website = obj;
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }
        #endregion

        #region Delete Quote

        /// <summary>
        /// Returns the data layer's status string unchanged. No DataSet is read here.
        /// </summary>
        public string DeleteDealerQuote(int websiteid, int QuoteId, int UserId)
        {
            string retStatus = objManager.DeleteDealerQuote(websiteid, QuoteId, UserId);
            return retStatus;
        }
        #endregion

        #region Update Quote in Active
        /// <summary>
        /// Returns null when no row comes back.
        /// </summary>
        public BO.DealerPortal.Website UpdateIsactiveStatusByDealerQuoteId(int websiteid,int QuoteId, bool IsActive, int UserId)
        {
            BO.DealerPortal.Website result = null;
            DataSet ds = objManager.UpdateIsactiveStatusByDealerQuoteId(websiteid, QuoteId, IsActive, UserId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow rows = null;
                rows = new CDataRow(dt.Rows[0]);
                result = new BO.DealerPortal.Website(rows);


            }
            return result;
        }
        #endregion
        #region Quote Detail Page
        /// <summary>
        /// Table 0 repeats the quote header on each product row. Table 1 holds the customer and
        /// table 2 the location quantities.
        /// </summary>
        public BO.DealerPortal.Website GetDealerQuoteDetailsbyID(int websiteid, int QuoteId, int UserId, string filter)
        {
            BO.DealerPortal.Website result = new BO.DealerPortal.Website();
            BO.Product[] objprod = null;
            bool isNabcofunctionality = false;
            DataSet ds = objManager.GetDealerQuoteDetailsbyID(websiteid, QuoteId, UserId, filter);
            BO.Product[] objResult1 = null;
            // ValidateDataSet gates only the table 0 block. Tables 1 and 2 are each checked on
            // their own, so a customer can be returned without any products.
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                result = new BO.DealerPortal.Website(row);
                result = new BO.DealerPortal.Website(row);
                result.Quote = new Quote(row);
                CDataRow rows1 = null;
                objprod = new BO.Product[count];
                for (int j = 0; j < count; j++)
                {
                    rows1 = new CDataRow(dt.Rows[j]);
                    // Each row of table 0 becomes a product. Rows sharing a product ID are folded
                    // together by the grouping step below.
                    objprod[j] = new BO.Product(rows1);

                }
                List<BO.Product> lstProducts = new List<BO.Product>();
                var Products = from item in objprod
                               group item by new { item.ID };
                // Product rows are folded by ID, so a product appearing on several rows is listed
                // once, with the fields taken from its first row.
                foreach (var items in Products)
                {
                    lstProducts.Add((from x in items
                                     select new BO.Product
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
                                         ProductAttributes = (from item in items select item.ProductAttribute).ToList()
                                     }).FirstOrDefault());
                }
                result.Quote.Products = lstProducts.ToArray();
            }
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                BO.Customer.Detail objCustomer = null;
                DataTable dtCustomer = ds.Tables[1];
                CDataRow drrow = null;
                drrow = new CDataRow(dtCustomer.Rows[0]);
                objCustomer = new BO.Customer.Detail(drrow);
                // A quote object is created when table 0 was empty, so the customer still has a
                // place to go.
                if (result.Quote == null)
                {
                    result.Quote = new Quote();

                }
                result.Quote.Customer = objCustomer;

            }

            // Location quantities are grouped into one product per ID with its list of Location
            // entries, and the result is stored in objResult1.
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {

                List<BO.Product> lstProducts = new List<BO.Product>();
                DataTable dt = ds.Tables[2];
                int count = dt.Rows.Count;
                BO.Product[] objResult = new BO.Product[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objResult[i] = new BO.Product(row);
                    objResult[i].LocationQuantity = new Location(row);
                }

                var Categories = from item in objResult
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    lstProducts.Add((from x in items
                                     select new BO.Product
                                     {
                                         ID = x.ID,
                                         ItemNo = x.ItemNo,
                                         lstLocationQuantities = (from item in items select item.LocationQuantity).ToList()
                                     }).FirstOrDefault());
                }

                objResult1 = lstProducts.ToArray();
            }
            // The description rule runs on the grouped products, so each product is edited once,
            // however many rows it had.
            if (result.Quote != null && result.Quote.Products != null)
            {
                foreach (BO.Product prod in result.Quote.Products)
                {
                    if (prod.ProductAttributes != null)
                    {
                        if (prod.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() != null)
                        {
                            if (!string.IsNullOrEmpty(prod.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue))
                            {
                                prod.Description = prod.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault().StringValue;
                            }
                            else
                            {
                                if (prod.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                                {
                                    if (!string.IsNullOrEmpty(prod.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                    {
                                        prod.Description = prod.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                    }
                                }
                            }

                        }
                        if (prod.ProductAttributes.Where(x => x.Name == "Short_Description").FirstOrDefault() == null)
                        {
                            if (prod.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault() != null)
                            {
                                if (!string.IsNullOrEmpty(prod.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue))
                                {
                                    prod.Description = prod.ProductAttributes.Where(x => x.Name == "Description").FirstOrDefault().StringValue;
                                }
                            }
                        }

                    }

                }
            }
            if (isNabcofunctionality && objResult1 != null)
            {
                BO.Product[] objTempResult = objResult1;
                for (int i = 0; i < objTempResult.Length; i++)
                {
                    BO.Product objitem = objTempResult[i];
                    BO.Product objProduct = null;
                    objProduct = result.Quote.Products.Where(x => x.ID == objitem.ID).FirstOrDefault();
                    if (objProduct != null)
                    {
                        objitem.ItemNo = objProduct.ItemNo;
                        objProduct.ProductAttributes = objProduct.ProductAttributes;

                    }
                }
            }
            // A non-null Quote is always returned, even when no data was found.
            if (result.Quote == null)
            {
                result.Quote = new Quote();
            }
            return result;
        }

        #endregion
        #region Advance Product Search for Quote
        /// <summary>
        /// Text search for products to add to a quote. Rows are grouped into one product per ID
        /// with its attributes and suppliers, as in the order search, and then a price filter is
        /// applied.
        /// </summary>
        public BO.Product[] GetDealerProductSearchForQuotes(int websiteid, string typename, string typeValue, string searchText, int QuoteId, int _userId, string filter, int customerid)
        {
            BO.Product[] result = null;
            BO.Product[] FResult = null;
            List<BO.Product> lstProducts = new List<BO.Product>();
            DataSet ds = objManager.GetDealerProductSearchForQuotes(websiteid, typename, typeValue, searchText,
                QuoteId, _userId, filter, customerid);
            bool isnabcofunctionality = false;
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                BO.Customer.Detail objcus = null;

                DataTable dt1 = ds.Tables[1];
                CDataRow row1 = null;
                row1 = new CDataRow(dt1.Rows[0]);
                objcus = new BO.Customer.Detail(row1);
            }
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                CDataRow row = null;
                result = new BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    result[i] = new BO.Product(row);
                    result[i].ProductAttribute = new ProductAttribute(row);
                    result[i].Suplier = new BO.Supplier(row);
                }
                // Grouping by ID keeps the first row's ItemNo and IsShowProductPrice and gathers
                // the attributes and suppliers of every row.
                var Categories = from item in result
                                 group item by new { item.ID };
                foreach (var items in Categories)
                {
                    lstProducts.Add((from x in items
                                     select new BO.Product
                                     {
                                         ID = x.ID,
                                         ItemNo = x.ItemNo,
                                         ProductAttributes = (from item in items select item.ProductAttribute).ToList(),
                                         lstSupplier = (from item in items select item.Suplier).ToList(),
                                         IsShowProductPrice = x.IsShowProductPrice
                                     }).FirstOrDefault());
                }
                result = lstProducts.ToArray();

                foreach (BO.Product objP in result)
                {
                    BO.Product objPresult = lstProducts.Where(x => x.ID == objP.ID).FirstOrDefault();
                    if (objPresult != null)
                    {
                        objP.ItemNo = objPresult.ItemNo;
                        objP.ProductAttributes = objPresult.ProductAttributes;
                    }

                }
                // With the setting on, only products that have location quantities are kept.
                if (isnabcofunctionality)
                {
                    FResult = result.Where(s => s.LocationQuatities != null).ToArray();
                }
                else
                {
                    FResult = result.ToArray();
                }
            }
            // With the setting off, the filter keeps a product when any price attribute differs
            // from the text "0.00". A price of "0" or an empty value still passes, unlike the
            // order search.
            if (!(isnabcofunctionality))
            {
                bool IsDisplayPrice = false;
                if (FResult != null)
                {
                    if (FResult.Count() > 0)
                    {
                        IsDisplayPrice = FResult.FirstOrDefault().IsShowProductPrice;
                        if (!IsDisplayPrice)
                        {
                            // Here products are hidden only when their price attribute is exactly
                            // "0.00".
                            FResult = FResult.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0.00")).ToArray();
                        }
                    }
                }
            }
            // With the setting on, products priced at zero are dropped instead.
            if (isnabcofunctionality && FResult != null)
            {
                FResult = FResult.Where(s => s.Price != 0.00M).ToArray();
            }
            // Null when the search fails validation. Otherwise the products left after the price
            // filter.
            return FResult;
        }
        /// <summary>
        /// Category search for a quote. The categories are sent as Category/ID elements along with
        /// the quote and customer IDs, and the rows are grouped into one product per ID with its
        /// ERPReferenceId, attributes and suppliers.
        /// </summary>
        public BO.Product[] GetDealerProductsAdvancedSearchForQuote(int websiteid, BO.Product CategoryId, int QuoteId, int customerID)
        {
            BO.Product[] result = null;
            BO.Product[] FResult = null;
            List<BO.Product> lstProducts = new List<BO.Product>();
            bool isnabcofunctionality = false;
            string categories = SerializeCategories(CategoryId.Categories);
            DataSet ds = objManager.GetDealerProductsAdvancedSearchForQuote(websiteid, categories, QuoteId, customerID);
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                BO.Customer.Detail objcus = null;
                DataTable dt1 = ds.Tables[2];
                CDataRow row1 = null;
                row1 = new CDataRow(dt1.Rows[0]);
                objcus = new BO.Customer.Detail(row1);
            }
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                CDataRow row = null;
                result = new BO.Product[count];
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    result[i] = new BO.Product(row);
                    result[i].Suplier = new BO.Supplier(row);
                    result[i].ProductAttribute = new ProductAttribute(row);
                }
                var Categories = from item in result
                                 group item by new { item.ID };
                if (Categories != null)
                {
                    foreach (var items in Categories)
                    {
                        lstProducts.Add((from x in items
                                         select new BO.Product
                                         {
                                             ID = x.ID,
                                             ERPReferenceId = x.ERPReferenceId,
                                             ItemNo = x.ItemNo,
                                             ProductAttributes = (from item in items select item.ProductAttribute).ToList(),
                                             lstSupplier = (from item in items select item.Suplier).ToList(),
                                             IsShowProductPrice = x.IsShowProductPrice
                                         }).FirstOrDefault());
                    }
                }

                result = lstProducts.ToArray();
                // Table 1 must contain at least one row whenever validation passes, because its
                // first row is read without a check.
                DataTable dtCategories = ds.Tables[1];
                CDataRow rowCategories = null;
                rowCategories = new CDataRow(dtCategories.Rows[0]);
                BO.Category objCat = new BO.Category(rowCategories);


            }
            if (result != null)
            {
                foreach (BO.Product objP in result)
                {
                    BO.Product objPresult = lstProducts.Where(x => x.ID == objP.ID).FirstOrDefault();
                    if (objPresult != null)
                    {
                        objP.ItemNo = objPresult.ItemNo;
                        objP.ProductAttributes = objPresult.ProductAttributes;
                    }
                    if (isnabcofunctionality)
                    {
                        FResult = result.Where(s => s.LocationQuatities != null).ToArray();
                    }
                    else
                    {
                        FResult = result.ToArray();
                    }

                }
            }
            if (!(isnabcofunctionality))
            {
                bool IsDisplayPrice = false;
                if (FResult != null)
                {
                    if (FResult.Count() > 0)
                    {
                        IsDisplayPrice = FResult.FirstOrDefault().IsShowProductPrice;
                        if (!IsDisplayPrice)
                        {
                            // When prices are hidden, only products whose price attribute is
                            // neither "0" nor empty are kept.
                            FResult = FResult.Where(s => s.ProductAttributes.Any(d => d.Name.ToLower() == "price" && d.NumericValues != "0" && d.NumericValues != string.Empty)).ToArray();
                        }
                    }
                }
            }
            if (isnabcofunctionality && FResult != null)
            {
                FResult = FResult.Where(s => s.Price != 0.00M).ToArray();
            
            }
            return FResult;
        }
        #endregion
        #region Update Quote status by id
        /// <summary>
        /// Returns null when the status update gives back no rows.
        /// </summary>
        public BO.DealerPortal.Website UpdateDealerQuoteStatusByID(int websiteid, int quoteid, int statusId, int userId)
        {
            BO.DealerPortal.Website result = null;
            DataSet ds = objManager.UpdateDealerQuoteStatusByID(websiteid, quoteid, statusId, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow rows = null;
                rows = new CDataRow(dt.Rows[0]);
                result = new BO.DealerPortal.Website(rows);
            }
            return result;
        }
        #endregion
        #region Convert Quote to Order
        /// <summary>
		/// To save Quote to Order Conversion
		/// </summary>
		/// <returns></returns>
        public BO.DealerPortal.Website SaveQuotetoOrderConversionForDealer(int websiteId, int customerID, int quoteID, BO.Product[] objProduct, int userId)
        {
            // The result always carries a Website. Quote is set only when the conversion returns
            // rows, so callers must check Quote for null.
            BO.DealerPortal.Website objResult = new BO.DealerPortal.Website();

            // Only the product IDs go to the conversion. Prices and quantities come from the
            // stored quote.
            string xml = SerializeQuoteOrderProductToXml(objProduct);
            DataSet ds = objManager.SaveQuotetoOrderConversionForDealer(websiteId, customerID, quoteID, xml, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                CDataRow dr = null;
                dr = new CDataRow(dt.Rows[0]);
                objResult.Quote = new Quote(dr);
            }
            return objResult;
        }
        #region Serialize
        /// <summary>
        /// For products 3 and 8 the output is
        /// &lt;QuoteOrderProducts&gt;&lt;Products&gt;&lt;ID&gt;3&lt;/ID&gt;&lt;/Products&gt;&lt;Products&gt;&lt;ID&gt;8&lt;/ID&gt;&lt;/Products&gt;&lt;/QuoteOrderProducts&gt;.
        /// GetDealerPriceforProducts sends the same form.
        /// </summary>
        private string SerializeQuoteOrderProductToXml(BO.Product[] objProduct)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<QuoteOrderProducts>");
            for (int i = 0; i < objProduct.Length; i++)
            {
                sb.AppendFormat(@"<Products>");
                sb.AppendFormat(@"<ID>{0}</ID>", objProduct[i].ID);
                sb.AppendFormat(@"</Products>");
            }
            sb.AppendFormat(@"</QuoteOrderProducts>");
            return sb.ToString();
        }
        #endregion
        #endregion
        #region Coupons
        #region Apply Coupons
        /// <summary>
        /// Adds couponcode to the order and returns it with all discounts recomputed. The steps run
        /// in order: discounts are cleared, products are repriced with catalogue discounts, usage
        /// counts and the coupon's details are loaded, CheckAndAddCoupon decides whether the coupon
        /// joins AppliedCoupons, and the promotion engine applies every coupon. Item1 carries
        /// either CheckAndAddCoupon's message or "invalid CouponCode".
        /// </summary>
        public Tuple<string, BO.DealerPortal.Website> ApplyCoupon(BO.DealerPortal.Website objWebsite, string couponcode, int userId)
        {
            decimal discount = 0.00M;
            // Every earlier discount and free-shipping flag is cleared first, so the coupons are
            // recomputed from scratch and never stack on a previous result.
            objWebsite.Order.Discount = 0.00M;
            foreach (BO.Product prod in objWebsite.Order.Products)
            {
                prod.Discount = 0.00M;
                prod.IsFreeShip = false;
            }
            // A null coupon dictionary is replaced by an empty one, because the loops below
            // enumerate AppliedCoupons.
            if (objWebsite.Order.AppliedCoupons == null)
            {
                objWebsite.Order.AppliedCoupons = new Dictionary<int, string>();
            }
            // This saves a guest customer when needed and rebuilds the products, catalogue
            // discounts and customer. Every later step reads Obj.Item2.Order rather than
            // objWebsite.Order.
            var Obj = ApplyDiscountForProducts(objWebsite, userId);
            // The usage counts per customer and per coupon, together with the count of customers
            // who ordered, are attached so the coupon rules can enforce their use limits.
            BO.Order orderInfo = GetOrderedCouponByCustomer(objWebsite.ID, Obj.Item2.Order.Customer.ID, couponcode, objWebsite.Order.ID, userId);
            Obj.Item2.Order.ActualCount = orderInfo.ActualCount;
            BO.Promotion.Information promotion = null;
            // Null means the code matched no promotion, and that decides which branch below runs.
            BO.Promotion.Information proInfo = GetCouponDetailsByCouponCode(couponcode, Obj.Item2.Order.Customer.ID, userId);
            Tuple<string, BO.Order> result = null;
            BO.DealerPortal.Website objResult = new BO.DealerPortal.Website();
            string retKey = string.Empty;
            // A coupon code that resolves to no promotion still re-applies the coupons already on
            // the order, so the discounts are rebuilt and the call reports "invalid CouponCode".
            if (proInfo != null)
            {
                Obj.Item2.Order.ApplyCoupon = proInfo;
                Orders objOrders = new Orders();
                // CheckAndAddCoupon returns a message in Item1 and the order in Item2. The
                // AppliedCoupons of that order drives the lookup loop below.
                Tuple<string, BO.Order> objOrder = objOrders.CheckAndAddCoupon(Obj.Item2.Order, Obj.Item2.Order.Customer.ID, userId);
                objOrder.Item2.lstCoupon = new List<BO.Promotion.Information>();
                // Every coupon held on the order, including the newly added one, is looked up
                // again by its code so the full set is applied together.
                foreach (KeyValuePair<int, string> key in objOrder.Item2.AppliedCoupons)
                {
                    // A stored code that no longer resolves makes GetCouponDetailsByCouponCode
                    // return null, and that null is added to lstCoupon as it is.
                    promotion = GetCouponDetailsByCouponCode(key.Value, Obj.Item2.Order.Customer.ID, userId);
                    objOrder.Item2.lstCoupon.Add(promotion);
                }
                objOrder.Item2.Coupon = objOrder.Item2.lstCoupon.ToArray();
                result = ApplyPromotions.ApplyCoupon(objOrder.Item2, userId);
                retKey = objOrder.Item1;
            }
            else
            {
                Obj.Item2.Order.lstCoupon = new List<BO.Promotion.Information>();
                foreach (KeyValuePair<int, string> key in Obj.Item2.Order.AppliedCoupons)
                {
                    promotion = GetCouponDetailsByCouponCode(key.Value, Obj.Item2.Order.Customer.ID, userId);
                    Obj.Item2.Order.lstCoupon.Add(promotion);
                }
                Obj.Item2.Order.Coupon = Obj.Item2.Order.lstCoupon.ToArray();
                result = ApplyPromotions.ApplyCoupon(Obj.Item2.Order, userId);
                retKey = "invalid CouponCode";
            }
            foreach (var product in result.Item2.Products)
            {
                discount += product.Discount;
            }
            // The order discount is taken from the promotion result rather than from the
            // per-product sum computed above.
            Obj.Item2.Order.Discount = result.Item2.Discount;
            // Only Order is set on the returned Website. Its ID and other fields stay at their
            // defaults.
            objResult.Order = result.Item2;
            return new Tuple<string, BO.DealerPortal.Website>(retKey, objResult);
        }
        #endregion
        #region ApplyDiscountForProducts

        /// <summary>
        /// To Apply Discounts
        /// </summary>
        /// <param name="_objwebsite"> Website holding the order</param>
        /// <returns>Website with the order and its discounts</returns>
        public Tuple<string, BO.DealerPortal.Website> ApplyDiscountForProducts(BO.DealerPortal.Website _objwebsite, int userID)
        {
            BO.DealerPortal.Website obj = new BO.DealerPortal.Website();
            // Site settings are read at the start. The Landavex flag taken from them below decides
            // whether catalogue discounts are computed.
            SiteSetting[] configSettings = objCustomerBLL.ConfigurationGetSiteSettings();
            bool isNabcofunctionality = false;
            // Customer ID 0 marks a guest. The guest is saved first so that the discount query
            // below runs against a real customer ID.
            if (_objwebsite.Order.Customer.ID == 0)
            {
                BO.Customer.Detail objcus = null;
                string guestCustomerXml = SerializeGuestCustomerInfotoXMLObject(_objwebsite);
                DataSet ds1 = objManager.SaveDealerGuestCustomerDetails(guestCustomerXml, userID);
                if (Utility.ValidateDataSet(ds1))
                {
                    objcus = new BO.Customer.Detail();
                    objcus.ID = Utility.ToInt(ds1.Tables[0].Rows[0][0]);
                }

                _objwebsite.Order.Customer.ID = objcus.ID;
            }
            // FirstOrDefault returns null when the site setting is absent, so the
            // IsEnableLandavexFunctinality setting must exist or .Value throws.
            isNabcofunctionality = Utility.ToBool(configSettings.Where(x => x.Name == "IsEnableLandavexFunctinality").FirstOrDefault().Value);
            obj = GetAddOrderProductDetailsByID(_objwebsite, userID);
            // GetAddOrderProductDetailsByID builds a new Order, so the caller's coupon dictionary
            // and coupon list are copied onto it here, before the null check below reads them.
            obj.Order.AppliedCoupons = _objwebsite.Order.AppliedCoupons;
            obj.Order.Coupon = _objwebsite.Order.Coupon;
            obj.Order.IsNabcofunctinality = isNabcofunctionality;
            // Resetting discounts and applying the catalogue discount happen only when the coupon
            // dictionary already exists. On a first call the dictionary is just created and no
            // catalogue discount is computed.
            if (obj.Order.AppliedCoupons != null)
            {
                obj.Order.Discount = 0.00M;
                foreach (BO.Product item in obj.Order.Products)
                {
                    item.Discount = 0.00M;
                    item.IsFreeShip = false;
                }
                // The catalogue discount is skipped whenever the IsEnableLandavexFunctinality
                // setting is on.
                if (!Utility.ToBool(isNabcofunctionality))
                {
                    new Orders().CalculateCatalogDiscount(obj.Order, userID);
                }
            }
            else
            {
                obj.Order.AppliedCoupons = new Dictionary<int, string>();
            }
            return new Tuple<string, BO.DealerPortal.Website>("Discounts Applied", obj);
        }

        #region Serialize
        /// <summary>
        /// Overload that takes the Order directly. It writes the same Customer ID and escaped
        /// EmailID elements as the Website overload, reading the customer from the Order passed in.
        /// </summary>
        private string SerializeGuestCustomerInfotoXMLObject(BO.Order objOrder)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"<Customer>");
            sb.AppendFormat(@"<ID>{0}</ID>", objOrder.Customer.ID);
            sb.AppendFormat(@"<EmailID>{0}</EmailID>", EscapeXml(objOrder.Customer.EmailID));
            sb.AppendFormat(@"</Customer>");
            return sb.ToString();
        }
        #endregion
        #endregion
        #region Get order by id
        /// <summary>
        /// Table 0 holds the customer's use count for the coupon, table 1 the coupon's total use
        /// count and table 2 the number of customers who ordered. A missing table leaves its count
        /// at 0.
        /// </summary>
        public BO.Order GetOrderedCouponByCustomer(int websiteId, int customerID, string couponcode, int orderId, int userID)
        {
            BO.Order objResult = new BO.Order();
            BO.Promotion.Information promotion = new BO.Promotion.Information();
            DataSet ds = objManager.GetOrderedCouponByCustomerForDealer(websiteId, customerID, couponcode, orderId, userID);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                promotion.ActualUsePerCustomer = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                promotion.ActualUsePerCoupon = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                objResult.OrderedCustomerCount = Utility.ToInt(ds.Tables[2].Rows[0][0]);
            }
            // The usage counts travel on a Promotion.Information object set as ActualCount.
            // ApplyCoupon copies that object onto the order for the coupon rules.
            objResult.ActualCount = promotion;
            return objResult;
        }
        #endregion
        #region Get couponcode details
        /// <summary>
        /// Returns null when the code matches no promotion. Conditions are attached only when the
        /// promotion row exists.
        /// </summary>
        private BO.Promotion.Information GetCouponDetailsByCouponCode(string couponcode, int customerId, int userId)
        {
            BO.Promotion.Information objCoupon = null;
            DataSet ds = objManager.GetCouponDetailsByCouponCodeForDealer(couponcode, customerId, userId);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                CDataRow row = null;
                row = new CDataRow(dt.Rows[0]);
                objCoupon = new BO.Promotion.Information(row);
            }
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                BO.Promotion.Condition[] objInfo = null;
                DataTable dt = ds.Tables[1];
                int count = dt.Rows.Count;
                objInfo = new BO.Promotion.Condition[count];
                CDataRow row = null;
                for (int i = 0; i < count; i++)
                {
                    row = new CDataRow(dt.Rows[i]);
                    objInfo[i] = new BO.Promotion.Condition(row);
                }
                // objCoupon is dereferenced here, so conditions can only be attached when table 0
                // produced the promotion in the same result.
                objCoupon.lstConditions = objInfo.ToList();
            }
            return objCoupon;
        }
        #endregion
        #endregion
        #region Delete Coupon
        /// <summary>
        /// Removes a coupon from the order and rebuilds the discounts from the remaining ones.
        /// Discounts are cleared, the code is removed from AppliedCoupons, products and catalogue
        /// discounts are rebuilt by ApplyDiscountForProducts, and the promotion engine's
        /// CalculateDiscount produces the returned order.
        /// </summary>
        public Tuple<string, BO.DealerPortal.Website> DeleteCouponForDealer(BO.DealerPortal.Website objWebsite, string couponcode, int userId)
        {
            BO.DealerPortal.Website objResult = new BO.DealerPortal.Website();
            // The order and every product start from zero discount and no free shipping, so the
            // removed coupon's effect cannot survive into the recalculation.
            objWebsite.Order.Discount = 0.00M;
            foreach (BO.Product prod in objWebsite.Order.Products)
            {
                prod.Discount = 0.00M;
                prod.IsFreeShip = false;
            }
            // Codes are matched case-insensitively. When no code matches, FirstOrDefault yields
            // key 0, and removing key 0 changes nothing unless a coupon with ID 0 is stored.
            var key = objWebsite.Order.AppliedCoupons.Where(x => x.Value.ToLower() == couponcode.ToLower());
            objWebsite.Order.AppliedCoupons.Remove(key.FirstOrDefault().Key);
            // Discounts are rebuilt from the catalogue after the removal, and then the remaining
            // coupons are recalculated on top of them.
            var Obj = ApplyDiscountForProducts(objWebsite, userId);
            BO.Order orderInfo = ApplyPromotions.CalculateDiscount(Obj.Item2.Order, userId);
            objResult.Order = orderInfo;
            // The website ID is copied onto the result. The message is always "Coupon Removed",
            // whether or not any code matched.
            objResult.ID = objWebsite.ID;
            return new Tuple<string, BO.DealerPortal.Website>("Coupon Removed", objResult);
        }

        #endregion
        #endregion
    }


}
