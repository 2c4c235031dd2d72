using System.Linq;
using System.ServiceModel;
using RenreBex.BO;
using RenreBex.BO.DealerPortal;
using System.ServiceModel.Web;
using System;
using System.Security;
using RenreBex.BLL;


namespace RenreBex.Service.DealerPortal
{
    [ServiceContract]
    interface IDealerOrder
    {
        #region Order
        /// <summary>
        /// For Dealer Manage Orders
        /// Getting the orders list(with pagination)
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="objPage"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetManageDealerOrder")]
        [OperationContract]
        RenreBex.BO.CustomGrid GetManageDealerOrder(int websiteid, RenreBex.BO.PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// For Admin/User/Manage customers
        /// Get Customers list for manage customers.
        /// </summary>
        /// <param name="objPageSort"></param>
        /// <param name="websiteid"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerCustomerListForOrder")]
        RenreBex.BO.CustomGrid GetDealerCustomerListForOrder(int websiteid, RenreBex.BO.PageingSorting objPageSort, int userId, string filter);

        /// <summary>
        /// Get all order address details by customer id
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="WebsiteId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetOrderAddressbyCustomerIdForDealer")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website GetOrderAddressbyCustomerIdForDealer(int customerId, int WebsiteId);

        /// <summary>
        /// For Dealer
        /// Searches for product products based ot skuno, Productname, manufacturerCode
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="objWebsite"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetProductSearchForDealerOrders")]
        [OperationContract]
        RenreBex.BO.Product[] GetProductSearchForDealerOrders(string typename, string typeValue, string searchText, RenreBex.BO.DealerPortal.Website objWebsite, int _userId, string filter);

        /// <summary>
        /// For Dealer
        /// Get products list by attribute name and value.
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="objWebsite"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetProductsAdvancedSearchForDealerOrders")]
        [OperationContract]
        RenreBex.BO.Product[] GetProductsAdvancedSearchForDealerOrders(RenreBex.BO.Product categoryId, RenreBex.BO.DealerPortal.Website objWebsite);

        /// <summary>
        /// For  Dealer Order
        /// To get order status History
        /// </summary>
        /// <param name="id"></param>
        /// <param name="websiteId"></param>
        /// <param name="isorder"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetOrderStatusHistoryForDealer")]
        [OperationContract]
        RenreBex.BO.CustomGrid GetOrderStatusHistoryForDealer(int id, int websiteId, int isorder, RenreBex.BO.PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// For Dealer Manage Orders
        /// Delete the Order based on OrderId
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="websiteId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/DeleteOrderForDealer")]
        string DeleteOrderForDealer(int orderId, int websiteId, int UserId);

        /// <summary>
        /// For Admin Manage order
        /// Getting the Order Detail based on OrderId
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="orderid"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerOrderDetailsByID")]
        RenreBex.BO.DealerPortal.Website GetDealerOrderDetailsByID(int websiteid, int orderid, int userID);


        /// <summary>
        /// For Customer
        /// Calculate the Discount Price of items
        /// </summary>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/ApplyDiscountForDealerProducts")]
        [OperationContract]
        Tuple<string, RenreBex.BO.DealerPortal.Website> ApplyDiscountForDealerProducts(RenreBex.BO.DealerPortal.Website objWebsite, int userID);

        /// <summary>
        /// For Admin/User/Manage order
        /// save and update orders from Admin
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/SaveandUpdateDealerOrder")]
        RenreBex.BO.DealerPortal.Website SaveandUpdateDealerOrder(RenreBex.BO.DealerPortal.Website objWebsite, string emailID, int userId);
        /// <summary>
        /// Admin - Shipping & Tracking Number
        /// Update the Tracking No for Different product
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="objProduct"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/UpdateDealerShippingandTrackingNo")]
        RenreBex.BO.DealerPortal.Website UpdateDealerShippingandTrackingNo(RenreBex.BO.DealerPortal.Website objWebsite, RenreBex.BO.Product[] objProduct, int userId);
        /// <summary>
        /// For Dealer Manage Orders
        /// Get the Tracking details based on OrderId
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="_orderId"></param>
        /// <param name="objPage"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>

        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetAllDealerTrackingByOrderId")]
        RenreBex.BO.CustomGrid GetAllDealerTrackingByOrderId(int websiteid, int _orderId, RenreBex.BO.PageingSorting objPage, int _userId, string filter);

        /// <summary>
        /// Update the Status of the Order based on OrderId
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/UpdateStatusByDealerOrderId")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website UpdateStatusByDealerOrderId(int websiteId, int orderId, int statusId, int userId);

        #endregion

        #region Quotes


        /// <summary>
        /// For Admin
        /// Getting the Order Detail based on QuoteId
        /// </summary>
        /// <param name="quoteID"></param>
        /// <param name="websiteId"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerOrderDetailsByQuoteID")]
        RenreBex.BO.CustomGrid GetDealerOrderDetailsByQuoteID(int quoteID, int websiteId, RenreBex.BO.PageingSorting objPage, int userID, string filter);

        /// <summary>
        /// Getting Dealer Price For Products
        /// </summary>
        /// <param name="objProduct"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerPriceforProducts")]
        [OperationContract]
        RenreBex.BO.Product[] GetDealerPriceforProducts(RenreBex.BO.Product[] objProduct, int userID);

        /// <summary>
        /// For Dealer
        /// Apply Coupon
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="couponcode"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/AddCoupon")]
        [OperationContract]
        Tuple<string, RenreBex.BO.DealerPortal.Website> ApplyCouponForDealer(RenreBex.BO.DealerPortal.Website objWebsite, string couponcode, int userId);


        /// <summary>
        /// For Dealer
        /// Delete Coupon
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="couponcode"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/DeleteCouponForDealer")]
        [OperationContract]
        Tuple<string, RenreBex.BO.DealerPortal.Website> DeleteCouponForDealer(RenreBex.BO.DealerPortal.Website objWebsite, string couponcode, int userId);

        /// <summary>
        /// For Dealer Manage Quotes
        /// Getting the quotes list(with pagination)
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="objPage"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetManageQuotes")]
        [OperationContract]
        RenreBex.BO.CustomGrid GetDealerManageQuotes(int websiteid, RenreBex.BO.PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// For Dealer Manage Quotes
        /// Delete the Quote
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="QuoteId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/DeleteDealerQuote")]
        [OperationContract]
        string DeleteDealerQuote(int websiteid, int QuoteId, int UserId);

        /// <summary>
        /// For Dealer Manage Quotes
        /// Update the ISActive Status by Quote Id
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="QuoteId"></param>
        /// <param name="IsActive"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/UpdateIsactiveStatusByDealerQuoteId")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website UpdateIsactiveStatusByDealerQuoteId(int websiteid, int QuoteId, bool IsActive, int UserId);



        /// <summary>
        /// For Dealer Manage Quotes
        /// Getting the Quote Detail based on QuoteId
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="QuoteId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerQuoteDetailsbyID")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website GetDealerQuoteDetailsbyID(int websiteid, int QuoteId, int UserId, string filter);



        /// <summary>
        /// For Admin Manage Orders
        /// Search Products(ProductName, SkuNo, ManufacturerCode) at the time of Orders
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="Quoteid"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerProductSearchForQuotes")]
        [OperationContract]
        RenreBex.BO.Product[] GetDealerProductSearchForQuotes(int websiteid, string typename, string typeValue, string searchText, int Quoteid, int _userId, string filter, int customerid);


        /// <summary>
        /// For Admin Manage Quotes
        /// Get items By Advanced Search(Product Attribute)
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="CategoryId"></param>
        /// <param name="QuoteId"></param>
        /// <param name="customerid"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerProductsAdvancedSearchForQuote")]
        RenreBex.BO.Product[] GetDealerProductsAdvancedSearchForQuote(int websiteid, RenreBex.BO.Product CategoryId, int QuoteId, int customerid);


        /// <summary>
        /// For Dealer Manage Quotes
        /// Changes the quote status by quoteId
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="quoteid"></param>
        /// <param name="statusId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/UpdateDealerQuoteStatusByID")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website UpdateDealerQuoteStatusByID(int websiteid, int quoteid, int statusId, int userId);


        /// <summary>
        /// For Dealer Manage Quotes
        /// Get price based on quantitity for each product and update into database if minimum quantity is changed during orders
        /// and Apply discount
        /// </summary>
        /// <param name="objProduct"></param>
        /// <param name="objCus"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetPriceQuantityforDealerProducts")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website GetPriceQuantityforDealerProducts(RenreBex.BO.Product[] objProduct, RenreBex.BO.Customer.Detail objCus, int userID);

        /// <summary>
        /// For Dealer Manage Quotes
        /// Save and Update the Quotes
        /// </summary>
        /// <param name="quoteInfo"></param>
        /// <param name="objCustomer"></param>
        /// <param name="objProduct"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/SaveAndUpdateQuotesForDealer")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website SaveAndUpdateQuotesForDealer(RenreBex.BO.DealerPortal.Website quoteInfo, RenreBex.BO.Customer.Detail[] objCustomer, RenreBex.BO.Product[] objProduct, int userId);


        /// <summary>
        /// User - Quates,Invoices
        /// Quote to order conversion 
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="quoteID"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, UriTemplate = "/SaveQuotetoOrderConversionForDealer")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website SaveQuotetoOrderConversionForDealer(int websiteId, int customerID, int quoteID, RenreBex.BO.Product[] objProduct, int userId);

        #endregion
    }
}
