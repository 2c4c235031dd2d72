// --------------------------------------------------------------------------------------------------------------------
// <summary>
// Orders Data Access Layer 
// </summary>
// --------------------------------------------------------------------------------------------------------------------
namespace RenreBex.DAL
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;    
    using System.Data;    
    using System.Collections;
    using RenreBex.Common;
    using RenreBex.DL;
    using RenreBex.BO;
  

    /// <summary>Orders Data Access Layer</summary>
    public class Orders : IDisposable
    {
        #region Constants

        /***********USER DEFINED CONSTANTS START HERE*********/

        const string GETMANAGEQUOTES = "eseller.GetManageQuotes";
        /// <summary>
        /// These constants, together with GETMANAGEQUOTES above, are the command names the methods
        /// below hand to DBManager. Each name carries a prefix before the dot: eseller for most of
        /// them, and masters for the state and country lookups.
        /// </summary>
        const string GETMANAGECUSTOMER = "eseller.GetManageCustomers";
        const string SAVEANDUPDATEQUOTES = "eseller.SaveAndUpdateQuotes";
        const string DELETEQUOTE = "eseller.DeleteQuote";
        const string GETQUOTEDETAILSBYID = "eseller.GetQuoteDetailsbyID";
        const string GETPRODUCTSEARCHFORQUOTES = "eseller.GetProductSearchForQuotes";
        const string GETPRODUCTADVANCEDSEARCHFORQUOTES = "eseller.GetProductsAdvancedSearchForQuote";
        const string UPDATEQUOTEISACTIVESTATUSBYID = "eseller.UpdateIsactiveStatusByQuoteId";
        const string UPDATEQUOTESTATUSBYID = "eseller.UpdateQuoteStatusByID";
        const string GETPRICEFORPRODUCTS = "eseller.GetPriceforProducts";
        const string GETORDERDETAILSBYQUOTEID = "eseller.GetOrderDetailsByQuoteID";
        const string GETMANAGEORDER = "eseller.GetManageOrder";
        const string DELETEORDER = "eseller.DeleteOrder";
        const string UPDATEISACTIVESTATUSBYORDERID = "eseller.UpdateIsactiveStatusByOrderId";
        const string UPDATESTATUSBYORDERID = "eseller.UpdateStatusByOrderId";
        const string SAVEANDUPDATEORDER = "eseller.SaveandUpdateOrder";
        const string GETPRODUCTADVANCEDSEARCHFORORDER = "eseller.GetProductsAdvancedSearchForOrder";
        const string GETORDEREDCOUPONBYCUSTOMER = "eseller.GetOrderedCouponByCustomer";
        const string GETCATEGORYIDBYPRODUCTID = "eseller.GetCategoryIdByProductId";
        const string GETORDERADDRESSBYCUSTOMERID = "eseller.GETORDERADDRESSBYCUSTOMERID";
        const string GETADDORDERPRODUCTDETAILSBYID = "eseller.GetAddOrderProductDetailsByID";
        const string GETORDERDETAILSBYID = "eseller.GetOrderDetailsByID";
        const string GETPRODUCTSEARCHFORORDERS = "eseller.GetProductSearchForOrders";
        const string GETALLPAYMENTMETHODS = "eseller.GetAllPaymentMethods";
        const string SAVEGUESTCUSTOMERDETAILS = "eseller.SaveGuestCustomerDetails";
        const string GETORDERSTATUSHISTORY = "eseller.GetOrderStatusHistory";
        const string SAVEQUOTETOORDERCONVERSION = "eseller.SaveQuotetoOrderConversion";
        const string GETCOUPONDETAILSBYCOUPONCODE = "eseller.GetCouponDetailsByCouponCode";
        const string UPDATESHIPPINGANDTRACKINGNO = "eseller.UpdateShippingandTrackingNo";
        const string GETSTORELOCATIONS = "eseller.GetStoreLocations";
        const string GETSTATEBYCOUNTRYBYCODE = "masters.GetStatebyCountryByCode";
        const string GETCOUNTRYDETAILSBYNAME = "masters.GetCountryDetailsByName";
        const string GETALLTRACKINGBYORDERID = "eseller.GetAllTrackingByOrderId";
        const string CHANGEORDERSTATUS = "eseller.ChangeOrderStatus";
        /***********USER DEFINED CONSTANTS END HERE*********/

        #endregion

        #region Objects/Variables

        /// <summary>For DBManager instance</summary>
        private DBManager objManager;

        /// <summary>For Hashtable instance</summary>
        private Hashtable objectTable;

        #endregion

        #region Methods/Functions

        /***********USER DEFINED METHODS/FUNCTIONS START HERE*********/
        /// <summary>
        /// Method for  GetManageQuotes
        /// </summary>
        public DataSet GetManageQuotes(PageingSorting objPageSort, int userId, string filter)
        {
            // The using block assigns the shared objManager field and disposes that DBManager when
            // the block exits, whether by the return or by an exception. The DataSet is obtained
            // inside the block, so the caller gets it back after the manager is disposed. Every
            // data method in this class repeats this pattern, so two overlapping calls on one
            // instance would reassign the same two fields.
            using (objManager = new DBManager())
            {
                // Each call builds a new Hashtable keyed by @-prefixed parameter names.
                // Hashtable.Add throws ArgumentException on a repeated key, so each key can appear
                // only once per call. Hashtable keeps no insertion order, so the order of the Add
                // lines below carries no meaning.
                objectTable = new Hashtable();
                // The four PageingSorting properties go to @PageIndex, @RecordPerPage, @OrderByCol
                // and @IsAsc unchanged; for example, Index 2 and RecordPerPage 20 arrive as 2 and
                // 20. A null objPageSort throws NullReferenceException here, inside the using, so
                // the DBManager is still disposed.
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                // The filter is forwarded as given, null included, with no trimming or checking in
                // this layer.
                objectTable.Add("@Filter", filter);
                // The DataSet from ExecuteQuery is returned as is; this class never inspects its
                // tables or rows.
                return objManager.ExecuteQuery(GETMANAGEQUOTES, objectTable);
            }
        }

        /// <summary>
        /// Method for  GetManageCustomer
        /// </summary>
        public DataSet GetManageCustomers(PageingSorting objPageSort, int userId, string filter)
        {
            // This method sends the same paging, user and filter keys as GetManageQuotes, only to
            // the customers command.
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETMANAGECUSTOMER, objectTable);
            }
        }

        /// <summary>
        /// Method for Save And Update Quotes
        /// </summary>
        public DataSet SaveAndUpdateQuotes(string objQuoteXml, string objQuoteReferenceProducts, string objQuoteCustomers, string objQuoteComments, int userId)
        {
            // The quote, its reference products, the selected customers and the comments each
            // arrive as one prebuilt string. They are forwarded untouched, since this class
            // neither builds nor parses them.
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@Quote", objQuoteXml);
                // The table adds customers before reference products, but callers must follow the
                // signature order: reference products is the second argument and customers the
                // third.
                objectTable.Add("@SelectedCustomers", objQuoteCustomers);
                objectTable.Add("@QuoteRefernceProducts", objQuoteReferenceProducts);
                objectTable.Add("@QuoteComments", objQuoteComments);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEQUOTES, objectTable);
            }
        }

        /// <summary>
        /// Method for Delete Quote
        /// </summary>
        public string DeleteQuote(int QuoteId, int UserId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@QuoteId", QuoteId);
                objectTable.Add("@UserId", UserId);
                // Unlike the DataSet methods, this uses ExecuteScalar, so only the single value
                // the command yields comes back, turned into a string by Utility.ToString.
                return Utility.ToString(objManager.ExecuteScalar(DELETEQUOTE, objectTable));
            }
        }

        /// <summary>
        /// Method for Get QuoteDetails by Id
        /// </summary>
        public DataSet GetQuoteDetailsbyID(int QuoteId, int UserId, string filter)
        {
            using (objManager = new DBManager())
            {
                // The filter goes under the lower-case key @filter, while the paging methods use
                // @Filter; keys are handed to DBManager exactly as written.
                objectTable = new Hashtable();
                objectTable.Add("@QuoteId", QuoteId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(GETQUOTEDETAILSBYID, objectTable);
            }
        }

        /// <summary>
        /// Method to GetProductSearchForQuotes
        /// </summary>
        public DataSet GetProductSearchForQuotes(string typename, string typeValue, string searchText, int QuoteId, int _userId, string filter,int customerid)
        {
            using (objManager = new DBManager())
            {
                // The search text travels under @productsearchvalue rather than a key named after
                // the argument. GetProductSearchForOrders sends the same set of keys, with
                // @orderid in place of @quoteId.
                objectTable = new Hashtable();
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@quoteId", QuoteId);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@customerID", customerid);
                return objManager.ExecuteQuery(GETPRODUCTSEARCHFORQUOTES, objectTable);
            }
        }

        /// <summary>
        /// Method to GetProductsAdvancedSearchForQuote
        /// </summary>
        public DataSet GetProductsAdvancedSearchForQuote(string CategoryId, int QuoteId,int customerid)
        {
            using (objManager = new DBManager())
            {
                // CategoryId is a string and is sent unparsed. GetProductsAdvancedSearchForOrder
                // mirrors this method, with @orderId in place of @QuoteId.
                objectTable = new Hashtable();
                objectTable.Add("@categoryId", CategoryId);
                objectTable.Add("@QuoteId", QuoteId);
                objectTable.Add("@customerID", customerid);
                return objManager.ExecuteQuery(GETPRODUCTADVANCEDSEARCHFORQUOTES, objectTable);
            }
        }

        /// <summary>
        /// Method to GetProductsAdvancedSearchForOrder
        /// </summary>
        public DataSet GetProductsAdvancedSearchForOrder(string CategoryId, int orderId,int customerID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@categoryId", CategoryId);
                objectTable.Add("@orderId", orderId);
                objectTable.Add("@customerID", customerID);
                return objManager.ExecuteQuery(GETPRODUCTADVANCEDSEARCHFORORDER, objectTable);
            }
        }

        /// <summary>
        /// Dispose disposes whatever DBManager the field still holds and then clears both fields.
        /// Every data method creates its own DBManager and Hashtable, so the instance can still run
        /// methods after Dispose.
        /// </summary>
        public void Dispose()
        {
            // The null checks let Dispose run on an instance that no method has used yet. They
            // also make every call after the first do nothing, because both fields are already
            // null.
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            if (objectTable != null)
            {
                objectTable = null;
            }
        }

        /// <summary>
        /// Method to UpdateQuoteIsActiveStatusByID
        /// </summary>
        public DataSet UpdateQuoteIsActiveStatus(int QuoteId, bool IsActive, int UserId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@QuoteId", QuoteId);
                // IsActive is added as a boxed bool, not as 0 or 1.
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(UPDATEQUOTEISACTIVESTATUSBYID, objectTable);
            }
        }

        /// <summary>
        /// This sets a quote's status to statusId for the given user and returns whatever DataSet
        /// the command yields. UpdateStatusByOrderId is the order-side counterpart.
        /// </summary>
        public DataSet UpdateQuoteStatusByID(int quoteid, int statusId, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@QuoteId", quoteid);
                objectTable.Add("@StatusId", statusId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(UPDATEQUOTESTATUSBYID, objectTable);
            }
        }

        /// <summary>
        /// Method for Quote To Order Conversion
        /// </summary>
        public DataSet SaveQuotetoOrderConversion(int customerID, int quoteID, string objQuoteProducts, int userId)
        {
            // A single command call carries the conversion: the customer, the quote id, the
            // quote's products as one string, and the acting user. No separate order save is made
            // from here.
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@CustomerID", customerID);
                objectTable.Add("@QuoteID", quoteID);
                objectTable.Add("@QuoteProducts", objQuoteProducts);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEQUOTETOORDERCONVERSION, objectTable);
            }
        }
        /// <summary>
        /// Method for GetPriceforProducts
        /// </summary>
        public DataSet GetPriceforProducts(string _objProducts,int userID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The products go as one string under @ProductXml. ApplyDiscountForProducts sends
                // these same two keys to a different command.
                objectTable.Add("@ProductXml", _objProducts);
                objectTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(GETPRICEFORPRODUCTS, objectTable);
            }
        }

        /// <summary>
        /// Method for GetOrderDetailsByQuoteID
        /// </summary>
        /// <param name="quoteID">quoteId</param>
        /// <param name="filter">filter</param>
        public DataSet GetOrderDetailsByQuoteID(int quoteID, PageingSorting objPage, int userID, string filter)
        {
            using (objManager = new DBManager())
            {
                // This method combines a quote id with the same paging, user and filter values the
                // manage lists send.
                objectTable = new Hashtable();
                objectTable.Add("@QuoteID ", quoteID);
                objectTable.Add("@PageIndex ", objPage.Index);
                objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objectTable.Add("@OrderByCol", objPage.OrderBy);
                objectTable.Add("@IsAsc ", objPage.Direction);
                objectTable.Add("@UserID", userID);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETORDERDETAILSBYQUOTEID, objectTable);
            }
        }

        /// <summary>
        /// Method for GetManageOrder
        /// </summary>
        public DataSet GetManageOrder(string searchName,int SearchType, int SearchNameType, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                // Besides the paging and filter keys, the three search values go under @serchnmae,
                // @searhtype and @serchNameType, spelled exactly as written. SearchType and
                // SearchNameType are ints; searchName is a string.
                objectTable.Add("@serchnmae", searchName);
                objectTable.Add("@searhtype", SearchType);
                objectTable.Add("@serchNameType", SearchNameType);
                return objManager.ExecuteQuery(GETMANAGEORDER, objectTable);
            }
        }

        /// <summary>
        /// Method for Delete Order
        /// </summary>
        public string DeleteOrder(int orderId, int UserId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@OrderId", orderId);
                objectTable.Add("@UserId", UserId);
                // Like DeleteQuote, this returns the scalar result converted to a string rather
                // than a DataSet.
                return Utility.ToString(objManager.ExecuteScalar(DELETEORDER, objectTable));
            }
        }

        /// <summary>
        /// Method for Update isActive Status By OrderId
        /// </summary>
        public DataSet UpdateIsactiveStatusByOrderId(int orderId, bool IsActive, int UserId)
        {
            using (objManager = new DBManager())
            {
                // This is the order-side counterpart of UpdateQuoteIsActiveStatus, with @OrderId
                // in place of @QuoteId and the same bool handling.
                objectTable = new Hashtable();
                objectTable.Add("@OrderId", orderId);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(UPDATEISACTIVESTATUSBYORDERID, objectTable);
            }
        }

        /// <summary>
        /// Method for Update Status By OrderId
        /// </summary>
        public DataSet UpdateStatusByOrderId(int orderId, int statusId, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@OrderId", orderId);
                objectTable.Add("@StatusId", statusId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(UPDATESTATUSBYORDERID, objectTable);
            }
        }

        /// <summary>
        /// Method for SaveandUpdateOrder
        /// </summary>
        public DataSet SaveandUpdateOrder(string objorder, string objProducts, string objAddress, string objCoupons, string objCustomer, string objPayment, int userId)
        {
            using (objManager = new DBManager())
            {
                // The order, its products, address, coupons, customer and payment each arrive as
                // one string, and all go in a single command call. The keys mix letter case, such
                // as @OrderXml beside @ordercouponxml, and are passed as written.
                objectTable = new Hashtable();
                objectTable.Add("@OrderXml", objorder);
                objectTable.Add("@OrderProductXml", objProducts);
                objectTable.Add("@OrderAddressXml", objAddress);
                objectTable.Add("@ordercouponxml", objCoupons);
                objectTable.Add("@customerxml", objCustomer);
                objectTable.Add("@paymentxml", objPayment);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEORDER, objectTable);
            }
        }

        /// <summary>
        /// Method for GetOrderedCouponByCustomer
        /// </summary>
        public DataSet GetOrderedCouponByCustomer(int customerId, string couponcode, int orderid, int userId)
        {
            using (objManager = new DBManager())
            {
                // Customer, user, coupon code and order id all go to one lookup. Unlike
                // GetCouponDetailsByCouponCode, this one includes an order id.
                objectTable = new Hashtable();
                objectTable.Add("@customerID", customerId);
                objectTable.Add("@userId", userId);
                objectTable.Add("@CouponCode", couponcode);
                objectTable.Add("@orderId", orderid);
                return objManager.ExecuteQuery(GETORDEREDCOUPONBYCUSTOMER, objectTable);
            }
        }

        /// <summary>
        /// Method for GETCATEGORYIDBYPRODUCTID
        /// </summary>
        public DataSet GetCategoryIdByProductId(int productId, int userId)
        {
            using (objManager = new DBManager())
            {
                // This sends a single product id and the user, and returns the command's DataSet
                // unchanged.
                objectTable = new Hashtable();
                objectTable.Add("@productId", productId);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(GETCATEGORYIDBYPRODUCTID, objectTable);
            }
        }

        /// <summary>
        /// Method for ApplyDiscountForProducts
        /// </summary>
        public DataSet ApplyDiscountForProducts(string _objProducts, int userID)
        {
            using (objManager = new DBManager())
            {
                // The arguments and keys match GetPriceforProducts exactly; only the command run
                // differs, and it is GETADDORDERPRODUCTDETAILSBYID.
                objectTable = new Hashtable();
                objectTable.Add("@ProductXml", _objProducts);
                objectTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(GETADDORDERPRODUCTDETAILSBYID, objectTable);
            }
        }

        /// <summary>
        /// Method for GetOrderAddressbyCustomerId
        /// </summary>
        public DataSet GetOrderAddressbyCustomerId(int customerId)
        {
            using (objManager = new DBManager())
            {
                // The customer id is the only key; no user id is sent, unlike most methods in this
                // class.
                objectTable = new Hashtable();
                objectTable.Add("@customerId", customerId);
                return objManager.ExecuteQuery(GETORDERADDRESSBYCUSTOMERID, objectTable);
            }
        }



        /// <summary>
        /// Method for getting order details by ID
        /// </summary>
        public DataSet GetOrderDetailsByID(string xmlorder, int userID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The order is passed as a string under @xmlorder rather than as an integer id.
                objectTable.Add("@xmlorder", xmlorder);
                objectTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(GETORDERDETAILSBYID, objectTable);
            }
        }

        /// <summary>
        /// Method for GetProductSearchForOrders
        /// </summary>
        public DataSet GetProductSearchForOrders(string typename, string typeValue, string searchText, int orderid, int _userId, string filter,int customerID)
        {
            using (objManager = new DBManager())
            {
                // This mirrors GetProductSearchForQuotes, with an order id under @orderid in place
                // of the quote id.
                objectTable = new Hashtable();
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@orderid", orderid);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@customerID", customerID);
                return objManager.ExecuteQuery(GETPRODUCTSEARCHFORORDERS, objectTable);
            }
        }

        /// <summary>
        /// Method for getting payment types
        /// </summary>
        public DataSet GetAllPaymentMethods(int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                // Only the user and the filter are sent; no paging keys go with this lookup.
                objectTable = new Hashtable();
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLPAYMENTMETHODS, objectTable);
            }
        }


        /// <summary>
        /// Method for Save Guest Customer Details
        /// </summary>
        public DataSet SaveGuestCustomerDetails(string objcxml, int userId)
        {
            using (objManager = new DBManager())
            {
                // The guest customer is sent as one string under @customerXml, alongside the user
                // id.
                objectTable = new Hashtable();
                objectTable.Add("@customerXml", objcxml);
                objectTable.Add("@UserID", userId);
                return objManager.ExecuteQuery(SAVEGUESTCUSTOMERDETAILS, objectTable);
            }
        }

        /// <summary>
        /// Method for getting status history
        /// </summary>
        /// <param name="isorder"> 0-quote,1-order </param>
        /// <param name="objPageSort"> pagisation</param>
        /// <param name="userId">userId</param>
        /// <param name="filter">filter</param>
        public DataSet GetOrderStatusHistory(int id,int isorder, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                // The id is a quote id when isorder is 0 and an order id when it is 1. Both cases
                // go to the same command, together with the paging keys.
                objectTable = new Hashtable();
                objectTable.Add("@id", id);
                objectTable.Add("@isorder", isorder);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETORDERSTATUSHISTORY, objectTable);
            }
        }

        /// <summary>
        /// GetCouponDetailsByCouponCode
        /// </summary>
        public DataSet GetCouponDetailsByCouponCode(string couponcode,int customerId, int userId)
        {
            using (objManager = new DBManager())
            {
                // This differs from GetOrderedCouponByCustomer in that no order id is sent, only
                // the code, the customer and the user.
                objectTable = new Hashtable();
                objectTable.Add("@CouponCode", couponcode);
                objectTable.Add("@CustomerId", customerId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETCOUPONDETAILSBYCOUPONCODE, objectTable);
            }
        }

        /// <summary>
        /// Update Order Product Shipping and tracking no
        /// </summary>
        public DataSet UpdateShippingandTrackingNo(int orderid, string objxml, int userId)
        {
            using (objManager = new DBManager())
            {
                // The per-product shipping data arrives as one string under @ProductShipping and
                // applies to the order given in orderid.
                objectTable = new Hashtable();
                objectTable.Add("@OrderId", orderid);
                objectTable.Add("@ProductShipping", objxml);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(UPDATESHIPPINGANDTRACKINGNO, objectTable);
            }
        }

        /// <summary>
        /// Get store locations(shipppers)
        /// </summary>
        public DataSet GetStoreLocations()
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // ExecuteQuery is called with only the command name, so this lookup sends no
                // parameters.
                return objManager.ExecuteQuery(GETSTORELOCATIONS);
            }
        }

        public DataSet GetStatebyCountryByCode(String code)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@code", code);
                return objManager.ExecuteQuery(GETSTATEBYCOUNTRYBYCODE, objectTable);
            }
        }

        public DataSet GetCountryDetailsByName(string code)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@code", code);
                return objManager.ExecuteQuery(GETCOUNTRYDETAILSBYNAME, objectTable);
            }
        }


        /// <summary>
        /// Get all tracking by orderid
        /// </summary>
        public DataSet GetAllTrackingByOrderId(int _orderId, PageingSorting objPageSort, int _userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // This is paged like the manage lists and narrowed by the order id; the order and
                // user keys here are written in lower case.
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@orderid", _orderId);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLTRACKINGBYORDERID, objectTable);
            }
        }

        /// <summary>
        /// Changes order status.
        /// </summary>
        public DataSet ChangeOrderStatus(Order objOrder, int _userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // This reads objOrder.ID and objOrder.StatusID.ID, so a null order or a null
                // StatusID throws NullReferenceException before any command runs. The using block
                // still disposes the DBManager.
                objectTable.Add("@orderID", objOrder.ID);
                objectTable.Add("@statusID", objOrder.StatusID.ID);
                objectTable.Add("@userID", _userId);
                return objManager.ExecuteQuery(CHANGEORDERSTATUS, objectTable);
            }
        }

        /***********USER DEFINED METHODS/FUNCTIONS END HERE*********/
        #endregion
    } //End of Orders
} //End of namespace RenreBex.DAL
