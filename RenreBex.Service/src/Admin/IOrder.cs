/*
 * Declares the WCF web contract for quote and order administration. Every operation here is an
 * HTTP POST that returns JSON, and its route is its UriTemplate. Quote operations cover grids,
 * saving, deleting, status changes and conversion to an order. Order operations cover grids,
 * status, coupons, discounts, addresses, payment and shipping methods, and tracking. ApplyCoupon
 * is routed at /AddCoupon, so clients post to that path rather than to one named after the method.
 * Most operations receive the caller's user id, and often a filter string, in the request body
 * itself, so no shared state or call order is set by this contract.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// The interface has no access modifier, so it is internal to its assembly; [ServiceContract]
    /// is what makes WCF expose its [OperationContract] members as endpoints.
    /// </summary>
    [ServiceContract]
    interface IOrder
    {
        /// <summary>
        /// With WrappedRequest, the JSON body is one object whose member names are the parameter
        /// names (objPage, userId, filter), and the CustomGrid result is returned bare; renaming a
        /// parameter changes what clients must send.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetManageQuotes", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.CustomGrid GetManageQuotes(BO.PageingSorting objPage, int userId,string filter);

        [WebInvoke(UriTemplate = "/GetManageCustomers", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.CustomGrid GetManageCustomers(BO.PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Unlike WrappedRequest, Wrapped also wraps the response, so the Quote comes back inside a
        /// member named after the operation with a Result suffix, here SaveAndUpdateQuotesResult.
        /// The customers and products arrive as JSON arrays alongside the quote.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveAndUpdateQuotes", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Quote SaveAndUpdateQuotes(BO.Quote quoteInfo, BO.Customer.Detail[] objCustomer,BO.Product[] objProduct, int userId);

        /// <summary>
        /// The JSON keys are QuoteId and UserId with capitals, because they match these parameters;
        /// member names are matched by exact spelling, so a quoteId key would not fill the
        /// parameter.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeleteQuote", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        string DeleteQuote(int QuoteId, int UserId);

        [WebInvoke(UriTemplate = "/GetQuoteDetailsbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Quote GetQuoteDetailsbyID(int QuoteId, int UserId, string filter);

        /// <summary>
        /// This request names the user id member _userId, with its leading underscore, and spells
        /// customerid in lower case, while sibling operations use userId and customerID; each key
        /// must match its own parameter.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetProductSearchForQuotes", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Product[] GetProductSearchForQuotes(string typename, string typeValue, string searchText, int Quoteid, int _userId, string filter, int customerid);


        /// <summary>
        /// The search criteria travel as one Product object under the member name CategoryId, not
        /// as a bare number, and this operation takes no user id or filter.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetProductsAdvancedSearchForQuote", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Product[] GetProductsAdvancedSearchForQuote(BO.Product CategoryId, int QuoteId, int customerid);

        [WebInvoke(UriTemplate = "/UpdateQuoteIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Quote UpdateQuoteIsActiveStatus(int QuoteId, bool IsActive, int UserId);

        [WebInvoke(UriTemplate = "/UpdateQuoteStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Quote UpdateQuoteStatusByID(int quoteid, int statusId, int userId);

        /// <summary>
        /// Like SaveAndUpdateQuotes, this is wrapped in both directions, so the client reads the
        /// resulting Quote from SaveQuotetoOrderConversionResult.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveQuotetoOrderConversion", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Quote SaveQuotetoOrderConversion(int customerID, int quoteID, BO.Product[] objProduct, int userId);

        [WebInvoke(UriTemplate = "/GetPriceforProducts", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Product[] GetPriceforProducts(BO.Product[] objProduct, int userID);

        [WebInvoke(UriTemplate = "/GetOrderDetailsByQuoteID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.CustomGrid GetOrderDetailsByQuoteID(int quoteID, BO.PageingSorting objPage, int userID, string filter);

        /// <summary>
        /// Although the input is an array of products plus one customer detail, the result is a
        /// whole Quote rather than a product array.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetPriceQuantityforProducts", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Quote GetPriceQuantityforProducts(BO.Product[] objProduct,BO.Customer.Detail objCus, int userID);

        //order- order methods
        #region  Order
        [WebInvoke(UriTemplate = "/GetManageOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.CustomGrid GetManageOrder(string searchName,int SearchType,int SearchNameType, BO.PageingSorting objPage, int userId, string filter);

        [WebInvoke(UriTemplate = "/DeleteOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        string DeleteOrder(int orderId, int UserId);


        [WebInvoke(UriTemplate = "/UpdateIsactiveStatusByOrderId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Order UpdateIsactiveStatusByOrderId(int orderId, bool IsActive, int UserId);

        [WebInvoke(UriTemplate = "/UpdateStatusByOrderId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Order UpdateStatusByOrderId(int orderId, int statusId, int userId);

        [WebInvoke(UriTemplate = "/SaveandUpdateOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Order SaveandUpdateOrder(BO.Order objOrder, string emailID, int userId);

        //Coupons
        [WebInvoke(UriTemplate = "/AddCoupon", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Tuple<string, BO.Order> ApplyCoupon(BO.Order objOrder, string couponcode, int userId);

        /// <summary>
        /// Like ApplyCoupon and DeleteCoupon, this returns a pair holding a string and the updated
        /// Order, so both reach the caller in one response.
        /// </summary>
        [WebInvoke(UriTemplate = "/ApplyDiscountForProducts", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Tuple<string, BO.Order> ApplyDiscountForProducts(BO.Order objOrder, int userID);

        /// <summary>
        /// The body carries only customerId; no user id or filter is taken.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetOrderAddressbyCustomerId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Order GetOrderAddressbyCustomerId(int customerId);


        [WebInvoke(UriTemplate = "/GetOrderDetailsByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Order GetOrderDetailsByID(int orderID, int userID);

        [WebInvoke(UriTemplate = "/GetProductSearchForOrders", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Product[] GetProductSearchForOrders(string typename, string typeValue, string searchText, int orderid, int _userId, string filter, int customerID);

        [WebInvoke(UriTemplate = "/GetAllPaymentMethods", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.PaymentType[] GetAllPaymentMethods(int userId, string filter);

        [WebInvoke(UriTemplate = "/DeleteCoupon", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Tuple<string, BO.Order> DeleteCoupon(BO.Order objOrder, string couponcode, int userId);
        
        /// <summary>
        /// A single history operation takes both an id and isorder; isorder is passed as an int,
        /// not a bool.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetOrderStatusHistory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.CustomGrid GetOrderStatusHistory(int id, int isorder, BO.PageingSorting objPage, int userId, string filter);

        [WebInvoke(UriTemplate = "/GetProductsAdvancedSearchForOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Product[] GetProductsAdvancedSearchForOrder(BO.Product CategoryId, int orderId, int customerID);

        /// <summary>
        /// This is wrapped both ways: the order and the product array are posted as members
        /// _objOrder and objProduct, and the Order comes back under
        /// UpdateShippingandTrackingNoResult.
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdateShippingandTrackingNo", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Order UpdateShippingandTrackingNo(BO.Order _objOrder, BO.Product[] objProduct, int userId);

        /// <summary>
        /// Returns ShippingMethod objects, unlike GetAllPaymentMethods, which returns PaymentType
        /// objects.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllPaymentP21ServiceMethods", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.ShippingMethod[] GetAllPaymentP21ServiceMethods(int userId, string filter);

        /// <summary>
        /// A whole Order is posted and a whole Order returned, with no separate status id
        /// parameter, unlike UpdateStatusByOrderId.
        /// </summary>
        [WebInvoke(UriTemplate = "/ChangeOrderStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Order ChangeOrderStatus(BO.Order _objOrder, int userID);

        /// <summary>
        /// The Method value is written "POST", as used elsewhere.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllTrackingByOrderId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.CustomGrid GetAllTrackingByOrderId(int _orderId, BO.PageingSorting objPage, int _userId, string filter);
        #endregion
    }
}
