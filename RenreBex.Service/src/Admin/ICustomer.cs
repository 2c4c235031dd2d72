/*
 * Declares the customer, contact, address and shopping-list operations as JSON POST routes, each
 * named as its own UriTemplate. The host's wrapped-request reader matches each member of the JSON
 * body to the parameter of exactly that name, case included. Member order does not matter, and
 * unknown members are skipped. A member that is left out leaves its parameter at its default (0,
 * false or null). The reply is the bare JSON of the return value. An endpoint for this contract
 * answers both at the service address and at address/ICustomer.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Customer operations of AdminService: customers, their contacts and addresses, and their shopping lists.
    /// </summary>
    [ServiceContract]
    interface ICustomer
    {
        #region Customer

        /// <summary>
        /// An example body is {"objPageSort": {...}, "userId": 5, "filter": ""}. If the same member
        /// appears twice, the value read last is the one the parameter keeps.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCustomerList", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetCustomerList(PageingSorting objPageSort, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAddressByCustomerID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAddressByCustomerID(PageingSorting objPageSort, int customerid, int userId, string filter);

        /// <summary>
        /// The members here are customerID, userID and AddresstypeID. A body that sends "userId",
        /// as GetCustomerList takes it, has that member skipped as unknown, and userID stays 0.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCustomerByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Detail GetCustomerByID(int customerID, int userID, int AddresstypeID);

        /// <summary>
        /// This operation has no parameters, so the host does not use its wrapped reader here and
        /// the base webHttp formatter reads the request instead.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllCustomerEntity", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Entity[] GetAllCustomerEntity();

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveCustomerDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Detail SaveCustomerDetails(BO.Customer.Detail customerDetails, int userId);

        /// <summary>
        /// AddressId is read only from a member spelled "AddressId". DeleteCustomerContactDetails
        /// expects "AddressID", so using one spelling for the other gives 0.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateCustomerContact", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Detail SaveAndUpdateCustomerContact(BO.Customer.Detail customercontactDetails, int userId, int AddressId);

        /// <summary>
        /// A body without an isActive member calls this with false, because a left-out member gives
        /// the parameter its default.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateCustomerIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Detail UpdateCustomerIsActiveStatus(int customerID, bool isActive, int userID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteCustomer", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Detail DeleteCustomer(int customerID, int userID);

        /// <summary>
        /// The members must be CustomerID, AddressID and UserID, with capitals. The lowercase
        /// customerID used by the other operations of this contract is skipped here.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteCustomerContactDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Detail DeleteCustomerContactDetails(int CustomerID, int AddressID, int UserID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCustomerContactByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.Customer.Detail GetCustomerContactByID(int customerID, int userID, int AddresstypeID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllShoppingList", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        WishList[] GetAllShoppingList(int customerID);

        /// <summary>
        /// The paging object comes from a member named objPage here, not objPageSort as in
        /// GetCustomerList.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductDetailsByShoppingId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetProductDetailsByShoppingId(int shoppingid, PageingSorting objPage, int userId, string filter);

        #endregion
    }
}
