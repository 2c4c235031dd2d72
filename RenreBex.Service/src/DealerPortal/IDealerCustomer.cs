using System.Collections.Generic;
using System.ServiceModel;
using RenreBex.BO;
using System.ServiceModel.Web;
using System;
using RenreBex.BO.DealerPortal;

namespace RenreBex.Service.DealerPortal
{
    [ServiceContract]
    interface IDealerCustomer
    {
        #region Dealer Customer

        /// <summary>
        /// For Admin Getting the customer details on the basis of customer Id
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="customerId"></param>
        /// <param name="userId"></param>
        /// <param name="addresstypeID"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerCustomerByID")]
        RenreBex.BO.DealerPortal.Website GetDealerCustomerByID(int websiteId, int customerID, int userId, int addresstypeID);

        /// <summary>
        /// For Admin Get Customer Address by CustomerId using pagesorting
        /// </summary>
        /// <param name="objPageSort"></param>
        /// <param name="websiteID"></param>
        /// <param name="customerid"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerAddressByCustomerID")]
        [OperationContract]
        RenreBex.BO.CustomGrid GetDealerAddressByCustomerID(RenreBex.BO.PageingSorting objPageSort, int websiteID, int customerid, int userId, string filter);

        /// <summary>
        /// For Admin Saving the Customer Details
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/SaveDealerCustomerDetails")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website SaveDealerCustomerDetails(RenreBex.BO.DealerPortal.Website objWebsite, int userId);

        /// <summary>
        /// For the dealer Customer Contact
        /// Save and Update the Customer contact
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/SaveAndUpdateDealerCustomerContact")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerCustomerContact(RenreBex.BO.DealerPortal.Website objWebsite, int userId, int AddressId);

        /// <summary>
        /// For the dealer Customer Contact
        /// Deleting the Customer contact
        /// </summary>
        /// <param name="websiteID"></param>
        /// <param name="CustomerID"></param>
        /// <param name="AddressID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/DeleteDealerCustomerContactDetails")]
        string DeleteDealerCustomerContactDetails(int websiteID, int CustomerID, int AddressID, int UserID);

        /// <summary>
        /// For the dealer Customer Contact
        /// Getting the Customer contact Details
        /// </summary>
        /// <param name="websiteID"></param>
        /// <param name="customerID"></param>
        /// <param name="userID"></param>
        /// <param name="AddresstypeID"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerCustomerContactByID")]
        RenreBex.BO.DealerPortal.Website GetDealerCustomerContactByID(int websiteID, int customerID, int userID, int AddresstypeID);

        /// <summary>
        /// For the dealer Customer Company Details
        /// Displaying the Company List Details based on websiteid and user id
        /// </summary>
        /// <param name="objPage"></param>
        /// <param name="filter"></param>
        /// <param name="websiteid"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetAllDealerCustomerCompanyList")]
        [OperationContract]
        RenreBex.BO.CustomGrid GetAllDealerCustomerCompanyList(RenreBex.BO.PageingSorting objPage, string filter, int websiteid, int userId);

        /// <summary>
        /// For the Company Details
        /// Delete the Company details
        /// </summary>
        /// <param name="companyID"></param>
        /// <param name="websiteid"></param>
        /// <param name="userId"></param>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/DeleteDealerCompanyDetails")]
        RenreBex.BO.DealerPortal.Website DeleteDealerCompanyDetails(int companyID, int websiteid, int userId);

        /// <summary>
        /// For the Company Details
        /// Get details of company based on companyid
        /// </summary>
        /// <param name="_companyId"></param>
        /// <param name="websiteid"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerCompanyDetailsbyId")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website GetDealerCompanyDetailsbyId(int _companyId, int websiteid, int userId);

        /// <summary>
        /// For the Company Details
        /// Update the IsActive status of the company in the grid
        /// </summary>
        /// <param name="_companyId"></param>
        /// <param name="websiteid"></param>
        /// <param name="isActive"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/UpdateDealerIsactiveByCompanyId")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website UpdateDealerIsactiveByCompanyId(int _companyId, int websiteid, bool isActive, int userId);

        /// <summary>
        /// If updateCompanyId > 0 neccessary information will be update into database,
        /// If updateCompanyId = 0 necessary information will be insert into database
        /// </summary>
        /// <param name="objCompany"></param>
        [OperationContract]
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/RegisterCompanyInformations")]
        RenreBex.BO.DealerPortal.Website RegisterDealerCompanyInformations(RenreBex.BO.DealerPortal.Website objCompany, int userId);

        /// <summary>
        /// For Dealer Customer
        /// Getting all Customergroupsname
        /// </summary>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetAllDealerCustomerGroups")]
        [OperationContract]
        RenreBex.BO.Groups[] GetAllDealerCustomerGroups(int websiteID, int userid, string userXmlFilter);


        /// <summary>
        /// For Dealer Customer
        /// Getting all companyname  
        /// </summary>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetAllDealerCompanys")]
        [OperationContract]
        RenreBex.BO.Company[] GetAllDealerCompanys();

        /// <summary>
        /// Insert the Customer Group Details
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <returns></returns>		
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/SaveandUpdateDealerCustomerGroupDetails")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website SaveandUpdateDealerCustomerGroupDetails(RenreBex.BO.DealerPortal.Website objWebsite, int userId);

        /// <summary>
        /// Getting the Customer Group list of Dealer for the grid
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="objPage"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetAllDealerCustomerGroupListForGrid")]
        [OperationContract]
        RenreBex.BO.CustomGrid GetAllDealerCustomerGroupListForGrid(int websiteId, RenreBex.BO.PageingSorting objPage, string filter, int userId);

        /// <summary>
        /// Delete the Customer
        /// </summary>
        /// <param name="websiteID"></param>
        /// <param name="customerID"></param>
        /// <param name="userID"></param>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/DeleteDealerCustomer")]
        [OperationContract]
        string DeleteDealerCustomer(int websiteID, int customerID, int userID);

        /// <summary>
        /// Delete the Customer Group Details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="customerGroupId"></param>
        /// <param name="userId"></param>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/DeleteDealerCustomerGroup")]
        [OperationContract]
        string DeleteDealerCustomerGroup(int websiteId, int customerGroupId, int userId);

        /// <summary>
        /// Getting the Customer Grup Details
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="customerGroupId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerCustomerGroupByID")]
        [OperationContract]
        RenreBex.BO.DealerPortal.Website GetDealerCustomerGroupByID(int websiteId, int customerGroupId, int userId);

        /// <summary>
        /// Update the Customer Group Active Status
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="customerGroupId"></param>
        /// <param name="isActive"></param>
        /// <param name="userid"></param>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/UpdateDealerCustomerGroupIsActiveStatus")]
        [OperationContract]
        string UpdateDealerCustomerGroupIsActiveStatus(int websiteid, int customerGroupId, bool isActive, int userid);

        /// <summary>
        ///To Get Customer list by Customer groupName 
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="serchnmae"></param>
        /// <param name="searhtype"></param>
        /// <param name="customerGroupId"></param>
        /// <param name="objPageSort"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "/GetDealerCustomerListByGroupID")]
        [OperationContract]
        RenreBex.BO.CustomGrid GetDealerCustomerListByGroupID(int websiteid, string serchnmae, int searhtype, int serchNameType, int customerGroupId, RenreBex.BO.PageingSorting objPageSort, int userId, string filter);

        #endregion
    }
}
