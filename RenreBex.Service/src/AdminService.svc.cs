/*
 * Exposes administrative and dealer-portal service operations by handing each call to a
 * business-layer class from RenreBex.BLL. Dealer customer, order and quote work goes to
 * BLL.DealerPortal.Customers and BLL.DealerPortal.Order; customer, supplier, user-group, shopper
 * and address work goes to BLL.Customer, BLL.Supplier, BLL.UserGroup, BLL.Shopper and BLL.Address.
 * Each operation builds a new business-layer object, forwards its arguments unchanged and returns
 * that object's result, so the methods shown hold no fields and need no call order among
 * themselves. Most operations catch any exception, write it through Common.Log.Instance and
 * rethrow it with its original stack trace. The subscription, country, state and shopper-search
 * operations and GetAllUsers have no such wrapper and let exceptions pass straight to the caller.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;
using RenreBex.Service.Admin;
using RenreBex.Common;

using SolrNet;
using RenreBex.Service.DealerPortal;



namespace RenreBex.Service
{
        /// <summary>
        /// Represents a Full Admin Service class
        /// </summary>
        public partial class AdminService : Admin.IShopper, Admin.IAccount, Admin.IRoles, Admin.IPermissions, Admin.IStylesAndThemes, Admin.IProduct, Admin.ICategory, Admin.IAttribute, Admin.ICatalog, Admin.IHierarchy, Admin.IFamily, Admin.ISupplier, Admin.IUserGroup, Admin.ICustomer, Admin.IImportExport, Admin.IAudittorial, Admin.IOutput, Admin.ICommon, Admin.IOrder, Admin.IPromotion, Admin.ICMS, Admin.ISiteSettings, Admin.IPostType, Admin.IBulk, DealerPortal.IWebsite, DealerPortal.IDealerCMS, DealerPortal.IDealerProduct, DealerPortal.IDealerCustomer, DealerPortal.IDealerOrder
        {
            #region Dealer Customer

            /// <summary>
            /// Forwards the website id, customer group id, active flag and UserId, in that order,
            /// to the method of the same name on BLL.DealerPortal.Customers, and returns its string
            /// with no check or change.
            /// </summary>
            public string UpdateDealerCustomerGroupIsActiveStatus(int websiteid, int customerGroupId, bool isActive, int UserId)
            {
                // The try block covers both creating the object and making the call, so an
                // exception from either is logged once below and then rethrown.
                try
                {
                    // A new Customers instance is made for each request and none is kept in a
                    // field here, so each call starts with a fresh business-layer object.
                    RenreBex.BLL.DealerPortal.Customers objbll = new RenreBex.BLL.DealerPortal.Customers();
                    return objbll.UpdateDealerCustomerGroupIsActiveStatus(websiteid, customerGroupId, isActive, UserId);
                }
                catch (Exception ex)
                {
                    // The exception is logged before it is rethrown, so the failure is recorded on
                    // the service side while the caller still receives the exception.
                    RenreBex.Common.Log.Instance.Write(ex);
                    // A bare throw rethrows the same exception object and keeps its original stack
                    // trace. Writing throw ex instead would reset the trace to this line and hide
                    // where the business layer failed.
                    throw;
                }
            }

            /// <summary>
            /// Returns one page of customers for a customer group on a dealer website. The search
            /// text, both search-type ints, the paging object and the filter are forwarded as
            /// given, so an empty search string or a null filter reaches BLL.DealerPortal.Customers
            /// with no default applied here.
            /// </summary>
            public RenreBex.BO.CustomGrid GetDealerCustomerListByGroupID(int websiteid, string serchnmae, int searhtype, int serchNameType, int customerGroupId, PageingSorting objPageSort, int userId, string filter)
            {

                try
                {
                    RenreBex.BLL.DealerPortal.Customers objcust = new BLL.DealerPortal.Customers();
                    // searhtype and serchNameType are both int and sit next to each other.
                    // Swapping them here would still compile yet change the query, so keep this
                    // order matched to the business-layer signature.
                    return objcust.GetDealerCustomerListByGroupID(websiteid, serchnmae, searhtype, serchNameType, customerGroupId, objPageSort, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Unlike most listing operations here, this one takes the paging object first and puts
            /// filter before websiteid and userId. The arguments reach
            /// GetAllDealerCustomerCompanyList in that same order, so callers must follow this
            /// signature and not the usual websiteid-first pattern.
            /// </summary>
            public RenreBex.BO.CustomGrid GetAllDealerCustomerCompanyList(RenreBex.BO.PageingSorting objPage, string filter, int websiteid, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Customers objCustomers = new RenreBex.BLL.DealerPortal.Customers();

                    // Because filter is a string, misplacing it fails to compile. websiteid and
                    // userId are both int, though, so swapping those two would go unnoticed.
                    return objCustomers.GetAllDealerCustomerCompanyList(objPage, filter, websiteid, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Returns a Website object, not a status string. The result is passed back exactly as
            /// the business layer built it, including null if that is what it returns.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website DeleteDealerCompanyDetails(int CompanyID, int websiteid, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Customers objbll = new RenreBex.BLL.DealerPortal.Customers();
                    // CompanyID comes first here, while most dealer operations put the website id
                    // first. websiteid and userId are both int, so keep their positions.
                    return objbll.DeleteDealerCompanyDetails(CompanyID, websiteid, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Loads one dealer company for _companyId. The leading underscore is only part of the
            /// parameter name, and the value is forwarded unchanged along with websiteid and
            /// userId.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website GetDealerCompanyDetailsbyId(int _companyId, int websiteid, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Customers objCustomers = new RenreBex.BLL.DealerPortal.Customers();
                    return objCustomers.GetDealerCompanyDetailsbyId(_companyId, websiteid, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Three ints and a bool are forwarded. Because isActive sits between websiteid and
            /// userId, swapping the flag with one of those ids fails to compile, but swapping
            /// _companyId with websiteid would not.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website UpdateDealerIsactiveByCompanyId(int _companyId, int websiteid, bool isActive, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Customers objbll = new RenreBex.BLL.DealerPortal.Customers();
                    return objbll.UpdateDealerIsactiveByCompanyId(_companyId, websiteid, isActive, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes a whole Website object from the caller and hands it on as is. No field of
            /// objCompany is checked or defaulted in this method.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website RegisterDealerCompanyInformations(RenreBex.BO.DealerPortal.Website objCompany, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Customers objCustomers = new RenreBex.BLL.DealerPortal.Customers();
                    return objCustomers.RegisterDealerCompanyInformations(objCompany, userId);

                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }
            #endregion

            #region Dealer Order

            /// <summary>
            /// Lists one page of dealer orders for a website. The order websiteid, objPage, userId,
            /// filter is the pattern that most paged dealer operations below follow.
            /// </summary>
            public RenreBex.BO.CustomGrid GetManageDealerOrder(int websiteid, PageingSorting objPage, int userId, string filter)
            {
                try
                {
                    // BLL.DealerPortal.Order serves both the order operations and the quote
                    // operations in this class, and each call still gets its own instance.
                    RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();
                    return objOrder.GetManageDealerOrder(websiteid, objPage, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Follows the websiteid, paging, userId, filter pattern. The grid comes back exactly
            /// as GetDealerCustomerListForOrder on BLL.DealerPortal.Order builds it.
            /// </summary>
            public RenreBex.BO.CustomGrid GetDealerCustomerListForOrder(int websiteid, RenreBex.BO.PageingSorting objPageSort, int userId, string filter)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new RenreBex.BLL.DealerPortal.Order();
                    return objbll.GetDealerCustomerListForOrder(websiteid, objPageSort, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes three positional strings (typename, typeValue, searchText) plus a Website
            /// object. Swapping any two of the strings would still compile and change the search,
            /// so keep their order.
            /// </summary>
            public RenreBex.BO.Product[] GetProductSearchForDealerOrders(string typename, string typeValue, string searchText, RenreBex.BO.DealerPortal.Website objWebsite, int userId, string filter)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.GetProductSearchForDealerOrders(typename, typeValue, searchText, objWebsite, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }



            /// <summary>
            /// The parameter named categoryId is a full Product object, not an int. It is forwarded
            /// together with objWebsite to the advanced search in BLL.DealerPortal.Order.
            /// </summary>
            public RenreBex.BO.Product[] GetProductsAdvancedSearchForDealerOrders(RenreBex.BO.Product categoryId, RenreBex.BO.DealerPortal.Website objWebsite)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();
                    return objOrder.GetProductsAdvancedSearchForDealerOrders(categoryId, objWebsite);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Here the customer id comes before the website id, the reverse of the usual order.
            /// Both are int, so a caller passing them the other way round gets no compile error. No
            /// userId is taken.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website GetOrderAddressbyCustomerIdForDealer(int customerId, int WebsiteId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.GetOrderAddressbyCustomerIdForDealer(customerId, WebsiteId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// isorder is an int, not a bool. id, websiteId and isorder are three adjacent ints, so
            /// their order must match the business-layer signature, followed by the usual paging,
            /// user and filter arguments.
            /// </summary>
            public RenreBex.BO.CustomGrid GetOrderStatusHistoryForDealer(int id, int websiteId, int isorder, RenreBex.BO.PageingSorting objPage, int userId, string filter)
             {
                 try
                 {
                     RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();
                     return objOrder.GetOrderStatusHistoryForDealer(id, websiteId, isorder, objPage, userId, filter);
                 }
                 catch (Exception ex)
                 {
                     RenreBex.Common.Log.Instance.Write(ex);
                     throw;
                 }
             }


            /// <summary>
            /// Returns the string result of the business-layer delete. orderId comes before
            /// websiteId here, while the quote delete below takes websiteid first.
            /// </summary>
            public string DeleteOrderForDealer(int orderId, int websiteId, int UserId)
             {
                 try
                 {
                     BLL.DealerPortal.Order objDealerOrder = new BLL.DealerPortal.Order();
                     return objDealerOrder.DeleteOrderForDealer(orderId, websiteId, UserId);
                 }
                 catch (Exception ex)
                 {
                     RenreBex.Common.Log.Instance.Write(ex);
                     throw;
                 }
             }

            /// <summary>
            /// websiteid, orderid and userID are all int and are passed in this order, which
            /// differs from DeleteOrderForDealer, where the order id comes first.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website GetDealerOrderDetailsByID(int websiteid, int orderid, int userID)
             {
                 try
                 {
                     RenreBex.BLL.DealerPortal.Order objorder = new BLL.DealerPortal.Order();
                     return objorder.GetDealerOrderDetailsByID(websiteid, orderid, userID);
                 }
                 catch (Exception ex)
                 {
                     RenreBex.Common.Log.Instance.Write(ex);
                     throw;
                 }
             }

            /// <summary>
            /// Returns a Tuple whose string part and Website part both come from
            /// BLL.DealerPortal.Order.ApplyDiscountForDealerProducts. This method neither reads
            /// Item1 nor changes Item2.
            /// </summary>
            public Tuple<string, RenreBex.BO.DealerPortal.Website> ApplyDiscountForDealerProducts(RenreBex.BO.DealerPortal.Website objWebsite, int userID)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();
                    return objOrder.ApplyDiscountForDealerProducts(objWebsite, userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// emailID is a plain string forwarded with the Website object and userId. No format
            /// check is made here, so an empty or null value reaches the business layer as is.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website SaveandUpdateDealerOrder(RenreBex.BO.DealerPortal.Website objWebsite, string emailID, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objorder = new BLL.DealerPortal.Order();
                    return objorder.SaveandUpdateDealerOrder(objWebsite, emailID, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// The product array travels alongside the Website object. Because this method does not
            /// look inside either argument, a null or empty array is forwarded unchanged.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website UpdateDealerShippingandTrackingNo(RenreBex.BO.DealerPortal.Website objWebsite, RenreBex.BO.Product[] objProduct, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();
                    return objOrder.UpdateDealerShippingandTrackingNo(objWebsite, objProduct, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// _orderid is the only order-specific value. The remaining arguments follow the same
            /// objPage, userId, filter tail used by the other grid operations.
            /// </summary>
            public RenreBex.BO.CustomGrid GetAllDealerTrackingByOrderId(int websiteid, int _orderid, PageingSorting objPage, int userId, string filter)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();

                    return objOrder.GetAllDealerTrackingByOrderId(websiteid, _orderid, objPage, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes four ints in a row (websiteId, orderId, statusId, userId). The compiler cannot
            /// catch a reordering, so call sites and the business-layer call must keep this
            /// sequence.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website UpdateStatusByDealerOrderId(int websiteId, int orderId, int statusId, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objDealerOrder = new BLL.DealerPortal.Order();
                    return objDealerOrder.UpdateStatusByDealerOrderId(websiteId, orderId, statusId, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// quoteID comes first, then websiteId, followed by the standard paging, user and
            /// filter arguments, all forwarded to GetDealerOrderDetailsByQuoteID.
            /// </summary>
            public RenreBex.BO.CustomGrid GetDealerOrderDetailsByQuoteID(int quoteID, int websiteId, RenreBex.BO.PageingSorting objPage, int userID, string filter)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objorder = new BLL.DealerPortal.Order();
                    return objorder.GetDealerOrderDetailsByQuoteID(quoteID, websiteId, objPage, userID, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes and returns product arrays, but no prices are computed in this method. The
            /// returned array is the one produced by GetDealerPriceforProducts on
            /// BLL.DealerPortal.Order.
            /// </summary>
            public RenreBex.BO.Product[] GetDealerPriceforProducts(RenreBex.BO.Product[] objProduct, int userID)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.GetDealerPriceforProducts(objProduct, userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            #endregion

            #region Dealer Quote

            /// <summary>
            /// Quote listing uses the same websiteid, objPage, userId, filter order as
            /// GetManageDealerOrder and is served by the same BLL.DealerPortal.Order class.
            /// </summary>
            public RenreBex.BO.CustomGrid GetDealerManageQuotes(int websiteid, RenreBex.BO.PageingSorting objPage, int userId, string filter)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objOrder = new RenreBex.BLL.DealerPortal.Order();
                    return objOrder.GetDealerManageQuotes(websiteid, objPage, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Returns a string from the business-layer delete. websiteid comes first here, in
            /// contrast to DeleteOrderForDealer.
            /// </summary>
            public string DeleteDealerQuote(int websiteid, int QuoteId, int UserId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.DeleteDealerQuote(websiteid, QuoteId, UserId);
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// QuoteId and IsActive are forwarded between websiteid and UserId. The result is a
            /// Website object, not a string as returned by the customer-group status update above.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website  UpdateIsactiveStatusByDealerQuoteId(int websiteid, int QuoteId, bool IsActive, int UserId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.UpdateIsactiveStatusByDealerQuoteId(websiteid, QuoteId, IsActive, UserId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Unusually for a single-record lookup, this takes a filter string, which is passed as
            /// the last argument after UserId.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website GetDealerQuoteDetailsbyID(int websiteid, int QuoteId, int UserId, string filter)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.GetDealerQuoteDetailsbyID(websiteid, QuoteId,UserId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// All eight parameters are forwarded in order, with customerid last, after _userId and
            /// filter. Several adjacent parameters share a type, so positional edits must be
            /// checked against the business-layer signature.
            /// </summary>
            public RenreBex.BO.Product[] GetDealerProductSearchForQuotes(int websiteid, string typename, string typeValue, string searchText, int QuoteId,int _userId,string filter,int customerid)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();
                    return objOrder.GetDealerProductSearchForQuotes(websiteid, typename, typeValue, searchText, QuoteId, _userId, filter, customerid);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// CategoryId is typed as a Product object, as in the order advanced search. websiteid,
            /// QuoteId and customerid are forwarded around it in signature order.
            /// </summary>
            public RenreBex.BO.Product[] GetDealerProductsAdvancedSearchForQuote(int websiteid, RenreBex.BO.Product CategoryId, int QuoteId,int customerid)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objOrder = new BLL.DealerPortal.Order();
                    return objOrder.GetDealerProductsAdvancedSearchForQuote(websiteid, CategoryId, QuoteId, customerid);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Another run of four ints (websiteid, quoteid, statusId, userId). It mirrors
            /// UpdateStatusByDealerOrderId, so the same care over ordering applies.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website UpdateDealerQuoteStatusByID(int websiteid, int quoteid, int statusId, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.UpdateDealerQuoteStatusByID(websiteid, quoteid, statusId, userId);

                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Combines a product array with one Customer.Detail and returns a Website object built
            /// by the business layer, not a product array as GetDealerPriceforProducts does.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website GetPriceQuantityforDealerProducts(RenreBex.BO.Product[] objProduct, RenreBex.BO.Customer.Detail objCus, int userID)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.GetPriceQuantityforDealerProducts(objProduct, objCus, userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Passes the quote Website, an array of Customer.Detail, a product array and userId. A
            /// null or empty array reaches BLL.DealerPortal.Order without any check here.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website SaveAndUpdateQuotesForDealer(RenreBex.BO.DealerPortal.Website quoteInfo, BO.Customer.Detail[] objCustomer, Product[] objProduct,int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new RenreBex.BLL.DealerPortal.Order();
                    return objbll.SaveAndUpdateQuotesForDealer(quoteInfo, objCustomer, objProduct, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// websiteId, customerID and quoteID are three adjacent ints placed before the product
            /// array, so their positions must stay aligned with the business-layer method.
            /// </summary>
            public RenreBex.BO.DealerPortal.Website  SaveQuotetoOrderConversionForDealer(int websiteId, int customerID, int quoteID, RenreBex.BO.Product[] objProduct, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objQuote = new BLL.DealerPortal.Order();
                    return objQuote.SaveQuotetoOrderConversionForDealer(websiteId, customerID, quoteID, objProduct, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// The business-layer method called is ApplyCoupon, not one named after this operation,
            /// so searching BLL.DealerPortal.Order for ApplyCouponForDealer will not find the
            /// target.
            /// </summary>
            public Tuple<string, RenreBex.BO.DealerPortal.Website> ApplyCouponForDealer(RenreBex.BO.DealerPortal.Website _objOrder, string couponcode, int userId)
            {
                try
                {
                    RenreBex.BLL.DealerPortal.Order objbll = new BLL.DealerPortal.Order();
                    return objbll.ApplyCoupon(_objOrder, couponcode, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Unlike the apply path, removal calls a business-layer method of the same name. The
            /// coupon code string goes through unchanged, and no trimming or case handling is done
            /// in this method.
            /// </summary>
            public Tuple<string, RenreBex.BO.DealerPortal.Website> DeleteCouponForDealer(RenreBex.BO.DealerPortal.Website _objWebsite, string couponcode, int userId)
            {
                try
                {
                    BLL.DealerPortal.Order oOrder = new BLL.DealerPortal.Order();
                    return oOrder.DeleteCouponForDealer(_objWebsite, couponcode, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }
            #endregion

            #region Customer
            /// <summary>
            /// Gets all customers.
            /// </summary>
            /// <returns></returns>
            public RenreBex.BO.CustomGrid GetCustomerList(PageingSorting objPageSort, int userId, string filter)
            {
                // The result is a CustomGrid shaped by objPageSort and filter, both passed
                // unchanged to BLL.Customer together with userId.
                try
                {
                    // The short name BLL.Customer resolves through the enclosing RenreBex
                    // namespace to RenreBex.BLL.Customer, the same type that GetAllShoppingList
                    // writes out in full.
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.GetCustomerList(objPageSort, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }


            /// <summary>
            /// customerid sits between the paging object and userId, and the grid returned by
            /// BLL.Customer is passed back without reshaping.
            /// </summary>
            public RenreBex.BO.CustomGrid GetAddressByCustomerID(RenreBex.BO.PageingSorting objPageSort, int customerid, int userId, string filter)
            {
                try
                {
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.GetAddressByCustomerID(objPageSort, customerid, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// AddresstypeID is forwarded last. customerID, userID and AddresstypeID are all int,
            /// so their order must match BLL.Customer.GetCustomerByID.
            /// </summary>
            public RenreBex.BO.Customer.Detail GetCustomerByID(int customerID, int userID, int AddresstypeID)
            {
                try
                {
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.GetCustomerByID(customerID, userID, AddresstypeID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes no arguments and returns the entity array straight from BLL.Customer, whether
            /// that is an empty array or null.
            /// </summary>
            public RenreBex.BO.Customer.Entity[] GetAllCustomerEntity()
            {
                try
                {
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.GetAllCustomerEntity();
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// customerDetails and userId are forwarded as given, and whatever Customer.Detail the
            /// business layer returns is passed back.
            /// </summary>
            public RenreBex.BO.Customer.Detail SaveCustomerDetails(RenreBex.BO.Customer.Detail customerDetails, int userId)
            {
                try
                {
                    BLL.Customer objCust = new BLL.Customer();
                    return objCust.SaveCustomerDetails(customerDetails, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }


            /// <summary>
            /// AddressId follows userId here, so keep both ints in this order. The contact detail
            /// object is forwarded as is.
            /// </summary>
            public RenreBex.BO.Customer.Detail SaveAndUpdateCustomerContact(RenreBex.BO.Customer.Detail customercontactDetails, int userId, int AddressId)
            {
                try
                {
                    BLL.Customer objCust = new BLL.Customer();
                    return objCust.SaveAndUpdateCustomerContact(customercontactDetails, userId, AddressId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }


            /// <summary>
            /// Because the bool sits between the two ints, swapping customerID and userID would
            /// still compile without any error.
            /// </summary>
            public RenreBex.BO.Customer.Detail UpdateCustomerIsActiveStatus(int customerID, bool isActive, int userID)
            {
                try
                {
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.UpdateCustomerIsActiveStatus(customerID, isActive, userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }


            /// <summary>
            /// Returns a Customer.Detail rather than a status string, unlike the dealer quote and
            /// order deletes.
            /// </summary>
            public RenreBex.BO.Customer.Detail DeleteCustomer(int customerID, int userID)
            {
                try
                {
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.DeleteCustomer(customerID, userID);

                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }


            /// <summary>
            /// CustomerID, AddressID and UserID are three ints forwarded in that order to
            /// DeleteCustomerContactDetails, so a reordering would not be caught by the compiler.
            /// </summary>
            public RenreBex.BO.Customer.Detail DeleteCustomerContactDetails(int CustomerID, int AddressID, int UserID)
            {
                try
                {
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.DeleteCustomerContactDetails(CustomerID, AddressID, UserID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }


            //getting customer details
            public RenreBex.BO.Customer.Detail GetCustomerContactByID(int customerID, int userID, int AddresstypeID)
            {
                // Has the same three-int signature as GetCustomerByID but calls
                // GetCustomerContactByID on BLL.Customer, so the two are easy to mix up at call
                // sites.
                try
                {
                    BLL.Customer objcust = new BLL.Customer();
                    return objcust.GetCustomerContactByID(customerID, userID, AddresstypeID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes only customerID and no paging object, and returns the WishList array from
            /// BLL.Customer whole.
            /// </summary>
            public RenreBex.BO.WishList[] GetAllShoppingList(int customerID)
            {
                try
                {
                    RenreBex.BLL.Customer objbll = new BLL.Customer();
                    return objbll.GetAllShoppingList(customerID);
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// shoppingid is forwarded first, before the paging object, user id and filter, and the
            /// grid is returned as the business layer builds it.
            /// </summary>
            public RenreBex.BO.CustomGrid GetProductDetailsByShoppingId(int shoppingid, PageingSorting objPage, int userId, string filter)
            {
                try
                {
                    RenreBex.BLL.Customer objbll = new BLL.Customer();
                    return objbll.GetProductDetailsByShoppingId(shoppingid, objPage, userId, filter);
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            #endregion


            #region Supplier

            /// <summary>
            /// Returns one page of suppliers. The paging object comes first, followed by userId and
            /// filter, mirroring the customer list signature.
            /// </summary>
            public RenreBex.BO.CustomGrid GetAllSupplierbyPageing(RenreBex.BO.PageingSorting objPage, int userId, string filter)
            {
                try
                {
                    RenreBex.BLL.Supplier objbll = new BLL.Supplier();
                    return objbll.GetAllSupplierbyPageing(objPage, userId, filter);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }
            /// <summary>
            /// supplierID and userId are both int and go to BLL.Supplier in this order.
            /// </summary>
            public RenreBex.BO.Supplier GetSupplierInfo(int supplierID, int userId)
            {
                try
                {
                    RenreBex.BLL.Supplier objbll = new BLL.Supplier();
                    return objbll.GetSupplierInfo(supplierID, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// The local is named objSupplier1 because a local variable cannot reuse the name of
            /// the objSupplier parameter in the same method.
            /// </summary>
            public RenreBex.BO.Supplier UpdateSupplierDetails(RenreBex.BO.Supplier objSupplier, int userID)
            {
                try
                {
                    BLL.Supplier objSupplier1 = new BLL.Supplier();
                    return objSupplier1.UpdateSupplierDetails(objSupplier, userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Deletes through BLL.Supplier and returns the Supplier object that call produces.
            /// </summary>
            public RenreBex.BO.Supplier DeleteSupplier(int supplierId, int userId)
            {
                try
                {
                    RenreBex.BLL.Supplier objSupplier = new BLL.Supplier();
                    return objSupplier.DeleteSupplier(supplierId, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// As with the customer status update, swapping supplierId and userId would compile,
            /// because isActive sits between them.
            /// </summary>
            public RenreBex.BO.Supplier UpdateSupplierIsActiveStatus(int supplierId, bool isActive, int userId)
            {
                try
                {
                    RenreBex.BLL.Supplier objSupplier = new BLL.Supplier();
                    return objSupplier.UpdateSupplierIsActiveStatus(supplierId, isActive, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }


            /// <summary>
            /// The shorter BLL.Supplier spelling used from here on names the same type as
            /// RenreBex.BLL.Supplier, as the mixed declarations earlier in this region show.
            /// </summary>
            public BO.Location[] GetAllLocation()
            {
                try
                {
                    BLL.Supplier objBll = new BLL.Supplier();
                    return objBll.GetAllLocation();
                }
                catch (Exception ex)
                {
                    Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// _supplierName is forwarded raw, so an empty string or null reaches
            /// GetSupplierForAutoComplete unchanged.
            /// </summary>
            public BO.Supplier[] GetSupplierForAutoComplete(string _supplierName)
            {
                try
                {
                    BLL.Supplier objBll = new BLL.Supplier();
                    return objBll.GetSupplierForAutoComplete(_supplierName);
                }
                catch (Exception ex)
                {
                    Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes four ints in the order product, supplier, location, user. None can be told
            /// apart by type, so keep their positions aligned with BLL.Supplier.
            /// </summary>
            public String DeleteSupplierProductbyId(int _productId, int _supplierId, int _locationId, int _userId)
            {
                try
                {
                    BLL.Supplier objBll = new BLL.Supplier();
                    return objBll.DeleteSupplierProductbyId(_productId, _supplierId, _locationId, _userId);
                }
                catch (Exception ex)
                {
                    Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// _productId travels separately from the Supplier object, and both, with userId, go to
            /// SaveSupplierInfomation, whose name is spelled exactly as shown.
            /// </summary>
            public BO.Supplier SaveSupplierInfomation(BO.Supplier objSupplier, int _productId, int userId)
            {
                try
                {
                    BLL.Supplier objBll = new BLL.Supplier();
                    return objBll.SaveSupplierInfomation(objSupplier, _productId, userId);
                }
                catch (Exception ex)
                {
                    Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// The product and location ids come first, then the usual paging, user and filter
            /// arguments.
            /// </summary>
            public BO.CustomGrid GetProductSupplierbyLocation(int _productId, int _locationId, BO.PageingSorting objPageSort, int userId, string filter)
            {
                try
                {
                    BLL.Supplier objBll = new BLL.Supplier();
                    return objBll.GetProductSupplierbyLocation(_productId, _locationId, objPageSort, userId, filter);
                }
                catch (Exception ex)
                {
                    Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// The parameter order here is supplier, location, product, which differs from
            /// DeleteSupplierProductbyId (product, supplier, location), so check each call site
            /// against its own signature.
            /// </summary>
            public BO.Supplier GetSupplierInfobyId(int supplierId, int locationId, int productid)
            {
                try
                {
                    BLL.Supplier objBll = new BLL.Supplier();
                    return objBll.GetSupplierInfobyId(supplierId, locationId, productid);
                }
                catch (Exception ex)
                {
                    Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes no arguments, and the supplier array is returned exactly as
            /// GetAllSuplierForDDL builds it.
            /// </summary>
            public BO.Supplier[] GetAllSuplierForDDL()
            {
                try
                {
                    BLL.Supplier objBll = new BLL.Supplier();
                    return objBll.GetAllSuplierForDDL();
                }
                catch (Exception ex)
                {
                    Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            #endregion

            #region UserGroup

            /// <summary>
            /// Id and userId are both int and are forwarded to GetUserGroupInfo in that order.
            /// </summary>
            public RenreBex.BO.UserGroup GetUserGroupInfo(int Id, int userId)
            {
                try
                {
                    RenreBex.BLL.UserGroup objbll = new BLL.UserGroup();
                    return objbll.GetUserGroupInfo(Id, userId);
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// filter comes before userId here, the reverse of GetAllUsers and
            /// GetUserListByGroupID. The types differ, so a swap fails to compile, but callers
            /// written against the other pattern must adjust.
            /// </summary>
            public RenreBex.BO.CustomGrid GetAllUserGroupbyPaging(RenreBex.BO.PageingSorting objPage, string filter, int userId)
            {
                try
                {
                    RenreBex.BLL.UserGroup objusergroup = new BLL.UserGroup();
                    return objusergroup.GetAllUserGroupbyPaging(objPage, filter, userId);
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// objUserGroup and userID are forwarded unchanged, and the UserGroup returned by
            /// SaveAndUpdateUserGroupDetails is passed back.
            /// </summary>
            public RenreBex.BO.UserGroup SaveAndUpdateUserGroupDetails(RenreBex.BO.UserGroup objUserGroup, int userID)
            {
                try
                {
                    RenreBex.BLL.UserGroup objusergroup = new BLL.UserGroup();
                    return objusergroup.SaveAndUpdateUserGroupDetails(objUserGroup, userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// usergroupid is forwarded first, followed by the standard paging, user and filter
            /// arguments.
            /// </summary>
            public RenreBex.BO.CustomGrid GetUserListByGroupID(int usergroupid, PageingSorting objPageSort, int userId, string filter)
            {
                try
                {
                    RenreBex.BLL.UserGroup objbll = new BLL.UserGroup();
                    return objbll.GetUserListByGroupID(usergroupid, objPageSort, userId, filter);
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Returns a plain array rather than a grid, so no paging object is taken. filter and
            /// userid are forwarded as given.
            /// </summary>
            public RenreBex.BO.UserGroup[] GetAllUserGroups(string filter, int userid)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new RenreBex.BLL.UserGroup();
                    return objUserGroup.GetAllUserGroups(filter, userid);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Takes no second user id, unlike most updates here. Only userID and isActive reach
            /// BLL.UserGroup.
            /// </summary>
            public RenreBex.BO.User UpdateUserIsActiveStatus(int userID, bool isActive)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new RenreBex.BLL.UserGroup();
                    return objUserGroup.UpdateUserIsActiveStatus(userID, isActive);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Both parameters are int, so userID must stay first and usergroupid second to match
            /// SaveandUpdateUserByUserGroupID.
            /// </summary>
            public string SaveandUpdateUserByUserGroupID(int userID, int usergroupid)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new BLL.UserGroup();
                    return objUserGroup.SaveandUpdateUserByUserGroupID(userID, usergroupid);
                }
                catch (Exception ex)
                {

                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }
            /// <summary>
            /// Has the same two-int shape as the group assignment above but calls
            /// SaveandUpdateUserByUserRoleID, so the role update also lives in the BLL.UserGroup
            /// class.
            /// </summary>
            public string SaveandUpdateUserByUserRoleID(int userID, int userroleid)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new BLL.UserGroup();
                    return objUserGroup.SaveandUpdateUserByUserRoleID(userID, userroleid);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// Only userID is passed to DeleteUserFromUserGroup, with no group id.
            /// </summary>
            public RenreBex.BO.User DeleteUserFromUserGroup(int userID)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new BLL.UserGroup();
                    return objUserGroup.DeleteUserFromUserGroup(userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }
            /// <summary>
            /// Returns a string, while DeleteUserGroup below returns a UserGroup object, so callers
            /// must expect different result types.
            /// </summary>
            public string UpdateUserGroupIsActiveStatus(int userGroupid, bool isActive)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new BLL.UserGroup();
                    return objUserGroup.UpdateUserGroupIsActiveStatus(userGroupid, isActive);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }
            /// <summary>
            /// usergroupid comes before UserId, and both are int.
            /// </summary>
            public RenreBex.BO.UserGroup DeleteUserGroup(int usergroupid,int UserId)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new RenreBex.BLL.UserGroup();
                    return objUserGroup.DeleteUserGroup(usergroupid,UserId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// A single-argument lookup that returns a BO.User from BLL.UserGroup.
            /// </summary>
            public BO.User GetUserInfo(int userID)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new RenreBex.BLL.UserGroup();
                    return objUserGroup.GetUserInfo(userID);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            /// <summary>
            /// dataUser and userId are forwarded unchanged, and the returned BO.User comes from
            /// SaveUserDetails.
            /// </summary>
            public BO.User SaveUserDetails(BO.User dataUser, int userId)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new RenreBex.BLL.UserGroup();
                    return objUserGroup.SaveUserDetails(dataUser, userId);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }
            /// <summary>
            /// This operation has no try/catch, so an exception from creating BLL.UserGroup or from
            /// GetAllUsers reaches the caller without being written through the log.
            /// </summary>
            public RenreBex.BO.CustomGrid GetAllUsers(RenreBex.BO.PageingSorting objpage, int userId, string filter)
            {
                RenreBex.BLL.UserGroup objUserGroup = new RenreBex.BLL.UserGroup();
                return objUserGroup.GetAllUsers(objpage, userId, filter);

            }

            /// <summary>
            /// The parameter order is UserListID, userId, isActive. The two ints come first, so
            /// swapping them would compile, and the business-layer call uses the same order.
            /// </summary>
            public BO.User IsActiveStatusUserList(int UserListID, int userId, bool isActive)
            {
                try
                {
                    RenreBex.BLL.UserGroup objUserGroup = new RenreBex.BLL.UserGroup();
                    return objUserGroup.IsActiveStatusUserList(UserListID, userId, isActive);
                }
                catch (Exception ex)
                {
                    RenreBex.Common.Log.Instance.Write(ex);
                    throw;
                }
            }

            #endregion
            #region Subscription
            /// <summary>
            /// Forwards a Company, a Shopper and userId to BLL.Shopper.RegisterCompanyAndShopper.
            /// Like the remaining operations in this class, it has no try/catch, so failures are
            /// not logged here.
            /// </summary>
            public Shopper RegisterCompanyAndShopper(Company objCompany, Shopper objShopper, int userId)
            {
                // The local is named objShopper1 because the parameter already uses the name
                // objShopper.
                RenreBex.BLL.Shopper objShopper1 = new RenreBex.BLL.Shopper();
                return objShopper1.RegisterCompanyAndShopper(objCompany, objShopper, userId);
            }
            #endregion

            #region Country


            /// <summary>
            /// Country data comes from BLL.Address. The method takes no arguments, and any
            /// exception passes through unlogged.
            /// </summary>
            public Country[] GetCountryList()
            {
                RenreBex.BLL.Address objAddress = new RenreBex.BLL.Address();
                return objAddress.GetCountryList();
            }

            #endregion

            #region State

            /// <summary>
            /// To get the states list based on the Country
            /// </summary>
            /// <param name="StateId">Id passed to the state lookup</param>
            /// <returns></returns>
            public State[] GetStateByCountryID(int StateId)
            {
                // Whatever value the caller passes as StateId is handed unchanged to
                // BLL.Address.GetStateByCountryID.
                RenreBex.BLL.Address objbll = new RenreBex.BLL.Address();

                return objbll.GetStateByCountryID(StateId);
            }
            #endregion

            #region ShopperSearch

            /// <summary>
            /// The search criteria arrive as a Company object and go to BLL.Shopper.SearchCompany
            /// as is, and the resulting Company array is returned.
            /// </summary>
            public Company[] SearchCompany(Company objSearchCompany)
            {
                RenreBex.BLL.Shopper objShopper = new RenreBex.BLL.Shopper();
                return objShopper.SearchCompany(objSearchCompany);
            }

            /// <summary>
            /// Follows the same pattern for shoppers: a Shopper object carries the criteria, and
            /// the Shopper array from SearchShopperDetails is returned.
            /// </summary>
            public Shopper[] SearchShopperDetails(Shopper objSearchShopper)
            {
                RenreBex.BLL.Shopper objShopper = new RenreBex.BLL.Shopper();
                return objShopper.SearchShopperDetails(objSearchShopper);
            }
            /// <summary>
            /// Looks up a single company by CompanyID through BLL.Shopper, not through the
            /// dealer-portal Customers class that GetDealerCompanyDetailsbyId uses.
            /// </summary>
            public Company GetCompanydetailsbyID(int CompanyID)
            {
                RenreBex.BLL.Shopper objShopper = new RenreBex.BLL.Shopper();
                return objShopper.GetCompanydetailsbyID(CompanyID);
            }


            #endregion
        }
}
