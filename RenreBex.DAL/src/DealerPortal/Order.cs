/*
 * Wraps the dealer portal's order, quote, product search, pricing, coupon and tracking stored
 * procedures, with one method per procedure. Every method follows the same path: it opens a
 * DBManager for the DealerPortal application in a using block and fills a fresh Hashtable whose
 * keys are the procedure's parameter names. It then hands the procedure name and that table to
 * ExecuteQuery, which returns a DataSet, or to ExecuteScalar, whose single value it converts to a
 * string. The manager and the parameter table live in two instance fields that each call replaces,
 * so no call depends on an earlier one and no call order is required. The procedures' results are
 * not shaped here, so callers read the returned tables themselves.
 */
using System;
using System.Data;
using RenreBex.DL;
using RenreBex.BO.DealerPortal;
using RenreBex.BO;
using RenreBex.Common;
using System.Collections;

namespace RenreBex.DAL.DealerPortal
{
    /// <summary>
    /// Has no constructor logic; a caller creates an instance and calls any method directly,
    /// because each method sets up its own DBManager and parameter table before it uses them.
    /// </summary>
    public class Order
    {
        #region Stored Procedure

        /// <summary>
        /// Schema-qualified procedure names, each used by exactly one method below; the string is
        /// what gets executed, so editing one changes which database procedure its method runs.
        /// </summary>
        private const string GETMANAGEDEALERORDER = "dealer.GetManageDealerOrder";
        private const string GETPRODUCTSEARCHFORDEALERORDERS = "dealer.GetProductSearchForDealerOrders";
        private const string GETDEALERPRODUCTSADVANCEDSEARCHFORORDER = "dealer.GetProductsAdvancedSearchForDealerOrder";
        private const string GETDEALERORDERDETAILSBYID = "dealer.GetDealerOrderDetailsByID";
        private const string SAVEGUESTDEALERCUSTOMERDETAILS = "dealer.SaveDealerGuestCustomerDetails";
        private const string GETADDORDERDEALERPRODUCTDETAILSBYID = "dealer.GetAddOrderDealerProductDetailsByID";
        private const string SAVEANDUPDATEDEALERORDER = "dealer.SaveandUpdatedealerOrder";
        private const string UPDATEDEALERSHIPPINGANDTRACKINGNO = "dealer.UpdateDealerShippingandTrackingNo";
        private const string GETALLDEALERTRACKINGBYORDERID = "dealer.GetAllDealerTrackingByOrderId";
        private const string GETDEALERCUSTOMERLISTFORORDER = "dealer.GetDealerCustomerListForOrder";
        private const string GETORDERADDRESSBYDEALERCUSTOMERID = "dealer.GetOrderAddressbyDealerCustomerId";
        private const string GETORDERSTATUSHISTORYFORDEALER = "dealer.GetOrderStatusHistoryForDealer";
        private const string DELETEDEALERORDER = "dealer.DeleteDealerOrder";
        private const string UPDATESTATUSBYDEALERORDERID = "dealer.UpdateStatusByDealerOrderId";
        private const string GETDEALERORDERDETAILSBYQUOTEID = "dealer.GetDealerOrderDetailsByQuoteID";
        private const string GETDEALERPRICEFORPRODUCTS = "dealer.GetDealerPriceforProducts";
        private const string GETORDEREDCOUPONBYCUSTOMERFORDEALER = "dealer.GetOrderedCouponByCustomerForDealer";
        private const string GETCOUPONDETAILSBYCOUPONCODEFORDEALER = "dealer.GetCouponDetailsByCouponCodeForDealer";
        private const string GETDEALERMANAGEQUOTES = "dealer.GetManageQuotes";
        private const string DELETEDEALERQUOTE = "dealer.DeleteDealerQuote";
        private const string UPDATEISACTIVESTATUSBYDEALERQUOTEID = "dealer.UpdateIsactiveStatusByDealerQuoteId";
        private const string GETDEALERQUOTEDETAILSBYID = "dealer.GetDealerQuoteDetailsbyID";
        private const string GETDEALERPRODUCTSEARCHFORQUOTES = "dealer.GetDealerProductSearchForQuotes";
        private const string GETDEALERPRODUCTADVANCEDSEARCHFORQUOTES = "dealer.GetDealerProductsAdvancedSearchForQuote";
        private const string UPDATEQUOTESTATUSBYID = "dealer.UpdateDealerQuoteStatusByID";
        /// <summary>
        /// These two names are in the eseller schema, yet they still run through the DealerPortal
        /// DBManager like every other call in this class.
        /// </summary>
        private const string GETPRICEFORPRODUCTS = "eseller.GetPriceforProducts";
	    private const string GETSTORELOCATIONS = "eseller.GetStoreLocations";
        private const string SAVEANDUPDATEDEALERQUOTES = "dealer.SaveAndUpdateDealerQuotes";
        private const string SAVEQUOTETOORDERCONVERSIONFORDEALER = "dealer.SaveQuotetoOrderConversionForDealer";
        #endregion Stored Procedure

        /// <summary>
        /// Reassigned by the using statement of every method and disposed when that block ends, so
        /// between calls it refers to an already disposed manager and only the running method's
        /// block may use it.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Rebuilt as a new Hashtable at the start of each method, with @-prefixed parameter names
        /// as keys and the arguments as values; Hashtable.Add throws on a repeated key, so each
        /// name can be added only once per call.
        /// </summary>
        Hashtable objectTable;

        public DataSet GetManageDealerOrder(int websiteid, PageingSorting objPageSort, int userId, string filter)
        {
            // The return inside the using block runs ExecuteQuery first and disposes the manager
            // afterwards, so the DataSet handed back was complete before disposal.
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@WebsiteId", websiteid);
                return objManager.ExecuteQuery(GETMANAGEDEALERORDER, objectTable);
            }
        }
        /// <summary>
        /// Text search for products while an order is being built. Three parameters are read from
        /// the Website object graph, so objWebsite, its Order and its CustomerDetail must all be
        /// non-null or the property reads throw. The typename and typeValue strings are passed
        /// through as they are.
        /// </summary>
        public DataSet GetProductSearchForDealerOrders(string typename, string typeValue, string searchText, BO.DealerPortal.Website objWebsite, int userId, string filter)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@userId", userId);
                objectTable.Add("@orderid", objWebsite.Order.ID);
                objectTable.Add("@customerID", objWebsite.CustomerDetail.ID);
                objectTable.Add("@websiteID", objWebsite.ID);

                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTSEARCHFORDEALERORDERS, objectTable);
            }
        }
        /// <summary>
        /// Category-based product lookup for an order. Like the text search, it takes the order,
        /// website and customer IDs from objWebsite, while categoryId stays a string and is passed
        /// as text.
        /// </summary>
        public DataSet GetProductsAdvancedSearchForDealerOrders(string categoryId, BO.DealerPortal.Website objWebsite)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@categoryId", categoryId);
                objectTable.Add("@OrderId", objWebsite.Order.ID);
                objectTable.Add("@websiteid", objWebsite.ID);
                objectTable.Add("@customerID", objWebsite.CustomerDetail.ID);
                // A fixed selection ID of 11 goes with every call; the quote variant of this
                // search sends no such parameter.
                objectTable.Add("@selectionID", 11);
                return objManager.ExecuteQuery(GETDEALERPRODUCTSADVANCEDSEARCHFORORDER, objectTable);
            }
        }
        /// <summary>
        /// Order details are requested with an XML string rather than a plain order ID, so what
        /// gets loaded depends on how the caller builds xmlorder.
        /// </summary>
        public DataSet GetDealerOrderDetailsByID(int websiteid, string xmlorder,int userID)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@xmlorder", xmlorder);
                objectTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(GETDEALERORDERDETAILSBYID, objectTable);
            }
        }
        /// <summary>
        /// Pages the customers a dealer can choose from for an order, using the same paging, filter
        /// and user parameters as the order list.
        /// </summary>
        public DataSet GetDealerCustomerListForOrder(int websiteid, PageingSorting objPage, int userId, string filter)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteID", websiteid);
                objectTable.Add("@PageIndex", objPage.Index);
                objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objectTable.Add("@OrderByCol", objPage.OrderBy);
                objectTable.Add("@IsAsc", objPage.Direction);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@UserId", userId);                
                return objManager.ExecuteQuery(GETDEALERCUSTOMERLISTFORORDER, objectTable);
            }
        }
        /// <summary>
        /// Fetches the saved addresses for one customer on one website; only these two IDs are
        /// sent, with no user ID.
        /// </summary>
        public DataSet GetOrderAddressbyCustomerIdForDealer(int customerId,int WebsiteId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@customerId", customerId);
                objectTable.Add("@websiteid", WebsiteId);
                return objManager.ExecuteQuery(GETORDERADDRESSBYDEALERCUSTOMERID, objectTable);
            }
        }
        /// <summary>
        /// Pages the status history for the record given by id, combining the paging fields with
        /// isorder, which is sent as an int rather than a bool and is not interpreted in this
        /// method.
        /// </summary>
        public DataSet GetOrderStatusHistoryForDealer(int id, int websiteId, int isorder, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@id", id);
                objectTable.Add("@WebsiteId", websiteId);
                objectTable.Add("@isorder", isorder);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);                
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETORDERSTATUSHISTORYFORDEALER, objectTable);
            }
        }
        /// <summary>
        /// Uses ExecuteScalar instead of ExecuteQuery, so the caller receives one value converted
        /// by Utility.ToString and no DataSet.
        /// </summary>
        public string DeleteOrderForDealer(int orderId, int websiteId, int UserId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@OrderId", orderId);
                objectTable.Add("@WebsiteId", websiteId);
                objectTable.Add("@UserId", UserId);                
                return Utility.ToString(objManager.ExecuteScalar(DELETEDEALERORDER, objectTable));
            }
        }
        /// <summary>
        /// Guest customer details arrive as one XML string along with the acting user's ID; the
        /// returned DataSet holds whatever the save procedure selects.
        /// </summary>
        public DataSet SaveDealerGuestCustomerDetails(string objcxml, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@customerXml", objcxml);
                objectTable.Add("@UserID", userId);
                
                return objManager.ExecuteQuery(SAVEGUESTDEALERCUSTOMERDETAILS, objectTable);
            }
        }

        /// <summary>
        /// Runs the add-order product details procedure, sending the product list as an XML string
        /// together with the user ID.
        /// </summary>
        public DataSet ApplyDealerDiscountForProducts(string _objProducts, int userID)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@ProductXml", _objProducts);
                objectTable.Add("@UserId", userID);               
                return objManager.ExecuteQuery(GETADDORDERDEALERPRODUCTDETAILSBYID, objectTable);
            }
        }
        /// <summary>
        /// Saves or updates a whole order in one procedure call. The website, order, products,
        /// address, coupons, customer and payment each arrive as a separate XML string, so the
        /// caller must serialise all seven before calling, and all of them go in the same call.
        /// </summary>
        public DataSet SaveandUpdateDealerOrder(string objwebsite, string objorder, string objProducts, string objAddress, string objCoupons, string objCustomer, string objPayment, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteXml", objwebsite);
                objectTable.Add("@OrderXml", objorder);
                objectTable.Add("@OrderProductXml", objProducts);
                objectTable.Add("@OrderAddressXml", objAddress);
                objectTable.Add("@ordercouponxml", objCoupons);
                objectTable.Add("@customerxml", objCustomer);
                objectTable.Add("@paymentxml", objPayment);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEDEALERORDER, objectTable);
            }
        }
        public DataSet UpdateDealerShippingandTrackingNo(int websiteid, int orderid, string objxml, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteid);
                objectTable.Add("@OrderId", orderid);
                objectTable.Add("@ProductShipping", objxml);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(UPDATEDEALERSHIPPINGANDTRACKINGNO, objectTable);
            }
        }
        /// <summary>
        /// Pages the tracking entries of one order, using the usual paging, user and filter
        /// parameters plus the order ID.
        /// </summary>
        public DataSet GetAllDealerTrackingByOrderId(int websiteid, int _orderId, PageingSorting objPageSort, int _userId, string filter)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@orderid", _orderId);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLDEALERTRACKINGBYORDERID, objectTable);
            }
        }
        /// <summary>
        /// Sets an order's status to statusId, which is passed through without any check; the
        /// result comes back as a DataSet, not as a scalar.
        /// </summary>
        public DataSet UpdateStatusByDealerOrderId(int websiteId, int orderId, int statusId, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteId);
                objectTable.Add("@OrderId", orderId);
                objectTable.Add("@StatusId", statusId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(UPDATESTATUSBYDEALERORDERID, objectTable);
            }
        }

        /// <summary>
        /// Pages the order details linked to one quote, combining the quote and website IDs with
        /// the paging, user and filter values.
        /// </summary>
        public DataSet GetDealerOrderDetailsByQuoteID(int quoteID, int websiteId, PageingSorting objPage, int userID, string filter)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@QuoteID ", quoteID);
                objectTable.Add("@websiteis ", websiteId);
                objectTable.Add("@PageIndex ", objPage.Index);
                objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objectTable.Add("@OrderByCol", objPage.OrderBy);
                objectTable.Add("@IsAsc ", objPage.Direction);
                objectTable.Add("@UserID", userID);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALERORDERDETAILSBYQUOTEID, objectTable);
            }
        }
        /// <summary>
        /// Dealer-specific price lookup; GetPriceforProducts sends the same two parameters to the
        /// eseller procedure instead.
        /// </summary>
        public DataSet GetDealerPriceforProducts(string objProduct, int userID)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                // The products come as the prebuilt XML string, as in the other price lookups.
                objectTable.Add("@ProductXml", objProduct);
                objectTable.Add("@UserId", userID);                
                return objManager.ExecuteQuery(GETDEALERPRICEFORPRODUCTS, objectTable);
            }
        }

        /// <summary>
        /// Pages the dealer's quote list with the same set of parameters as GetManageDealerOrder,
        /// but runs the quote procedure.
        /// </summary>
        public DataSet GetDealerManageQuotes(int websiteid, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALERMANAGEQUOTES, objectTable);
            }
        }
        /// <summary>
        /// Deletes a quote and, like DeleteOrderForDealer, returns one scalar converted to a string
        /// rather than a DataSet.
        /// </summary>
        public string DeleteDealerQuote(int websiteid, int QuoteId, int UserId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@QuoteId", QuoteId);
                objectTable.Add("@UserId", UserId);
                return Utility.ToString(objManager.ExecuteScalar(DELETEDEALERQUOTE, objectTable));
            }
        }
        /// <summary>
        /// Switches a quote between active and inactive; IsActive is stored in the table as a boxed
        /// bool and passed through unchanged.
        /// </summary>
        public DataSet UpdateIsactiveStatusByDealerQuoteId(int websiteid, int QuoteId, bool IsActive, int UserId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteid);
                objectTable.Add("@QuoteId", QuoteId);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(UPDATEISACTIVESTATUSBYDEALERQUOTEID, objectTable);
            }
        }
        /// <summary>
        /// Loads one quote's details; a filter string is sent even though this call has no paging
        /// fields.
        /// </summary>
        public DataSet GetDealerQuoteDetailsbyID(int websiteid, int QuoteId, int UserId, string filter)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@QuoteId", QuoteId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@UserId", UserId);                
                return objManager.ExecuteQuery(GETDEALERQUOTEDETAILSBYID, objectTable);
            }
        }
        /// <summary>
        /// Text search for products on a quote. Unlike the order search, every ID arrives as its
        /// own int argument instead of being read from a Website object, so there is no object
        /// graph that must be non-null.
        /// </summary>
        public DataSet GetDealerProductSearchForQuotes(int websiteid, string typename, string typeValue, string searchText, int QuoteId, int _userId, string filter, int customerid)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@quoteId", QuoteId);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@customerID", customerid);
                return objManager.ExecuteQuery(GETDEALERPRODUCTSEARCHFORQUOTES, objectTable);
            }
        }
        /// <summary>
        /// Category search for a quote. It takes the IDs as arguments and omits the fixed selection
        /// ID that the order variant adds.
        /// </summary>
        public DataSet GetDealerProductsAdvancedSearchForQuote(int websiteid, string CategoryId, int QuoteId, int customerid)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@categoryId", CategoryId);
                objectTable.Add("@QuoteId", QuoteId);
                objectTable.Add("@customerID", customerid);
                return objManager.ExecuteQuery(GETDEALERPRODUCTADVANCEDSEARCHFORQUOTES, objectTable);
            }
        }
        /// <summary>
        /// Sets a quote's status; it mirrors UpdateStatusByDealerOrderId but is keyed by the quote
        /// ID.
        /// </summary>
        public DataSet UpdateDealerQuoteStatusByID(int websiteid, int quoteid, int statusId, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@QuoteId", quoteid);
                objectTable.Add("@StatusId", statusId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(UPDATEQUOTESTATUSBYID, objectTable);
            }
        }


        /// <summary>
        /// Runs the eseller price procedure over the DealerPortal connection with the same product
        /// XML and user ID that GetDealerPriceforProducts sends.
        /// </summary>
        public DataSet GetPriceforProducts(string _objProducts, int userID)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@ProductXml", _objProducts);
                objectTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(GETPRICEFORPRODUCTS, objectTable);
            }
        }

        /// <summary>
        /// Takes no input and calls the ExecuteQuery overload that has no parameter table.
        /// </summary>
        public DataSet GetStoreLocations()
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                return objManager.ExecuteQuery(GETSTORELOCATIONS);
            }
        }
        /// <summary>
        /// Saves or updates a quote from four XML strings: the quote itself, its reference
        /// products, the selected customers and the comments. The entries are added in a different
        /// order from the arguments, which does not matter because a Hashtable keeps no order.
        /// </summary>
        public DataSet SaveAndUpdateQuotesForDealer(string objQuoteXml, string objQuoteReferenceProducts, string objQuoteCustomers, string objQuoteComments, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@Quote", objQuoteXml);
                objectTable.Add("@SelectedCustomers", objQuoteCustomers);
                objectTable.Add("@QuoteRefernceProducts", objQuoteReferenceProducts);
                objectTable.Add("@QuoteComments", objQuoteComments);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEDEALERQUOTES, objectTable);
            }
        }

        /// <summary>
        /// Converts a quote into an order in one procedure call, passing the website, customer and
        /// quote IDs plus the chosen quote products as XML.
        /// </summary>
        public DataSet SaveQuotetoOrderConversionForDealer(int websiteId,int customerID,int quoteID,string objQuoteProducts,int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteId);
                objectTable.Add("@CustomerID", customerID);
                objectTable.Add("@QuoteID", quoteID);
                objectTable.Add("@QuoteProducts", objQuoteProducts);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEQUOTETOORDERCONVERSIONFORDEALER, objectTable);
            }
        }

        /// <summary>
        /// Checks a coupon code against a customer's orders, sending the website, customer, order
        /// and user IDs with the code.
        /// </summary>
        public DataSet GetOrderedCouponByCustomerForDealer(int websiteId, int customerId, string couponcode, int orderid, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteId", websiteId);
                objectTable.Add("@customerID", customerId);
                objectTable.Add("@userId", userId);
                objectTable.Add("@CouponCode", couponcode);
                objectTable.Add("@orderId", orderid);
                return objManager.ExecuteQuery(GETORDEREDCOUPONBYCUSTOMERFORDEALER, objectTable);
            }
        }
        /// <summary>
        /// Looks up a coupon by its code for one customer and user; unlike the previous method, it
        /// sends no website or order ID.
        /// </summary>
        public DataSet GetCouponDetailsByCouponCodeForDealer(string couponcode, int customerId, int userId)
        {
            using (objManager = new DBManager(DL.Application.DealerPortal))
            {
                objectTable = new Hashtable();
                objectTable.Add("@CouponCode", couponcode);
                objectTable.Add("@CustomerId", customerId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETCOUPONDETAILSBYCOUPONCODEFORDEALER, objectTable);
            }
        }
    }
}
