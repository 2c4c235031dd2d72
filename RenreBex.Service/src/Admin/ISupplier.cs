/*
 * Declares the supplier administration endpoints of a WCF web service. Each operation is reached
 * by an HTTP POST to its UriTemplate path and answers with JSON. Requests use the WrappedRequest
 * body style, so the client sends one JSON object whose property names match the parameter names
 * below, and the reply is the bare return value. Paged lists come back as a CustomGrid built from
 * a PageingSorting argument, while single records travel as Supplier objects.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using RenreBex.Common;
using RenreBex.BO;
using System.ServiceModel.Web;

namespace RenreBex.Service.Admin
{
    [ServiceContract]
    interface ISupplier
    {
        /// <summary>
        /// Property names in the request body must match these parameter names, so a client posts
        /// objPage, userId and filter; renaming a parameter changes the wire contract.
        /// </summary>
        [OperationContract]
         [WebInvoke(UriTemplate = "/GetAllSupplierbyPageing",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid  GetAllSupplierbyPageing(PageingSorting objPage, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetSupplierInfo",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Supplier GetSupplierInfo(int supplierID, int UserId);

         [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateSupplierDetails",Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Supplier UpdateSupplierDetails(Supplier objSupplier, int userID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllLocation",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Location[] GetAllLocation();

        /// <summary>
        /// The JSON key for this argument is _supplierName, underscore included, because wrapped
        /// requests bind by parameter name.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetSupplierForAutoComplete",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Supplier[] GetSupplierForAutoComplete(string _supplierName);

        /// <summary>
        /// Takes four ids in the body (_productId, _supplierId, _locationId, _userId) and returns a
        /// plain string rather than a Supplier.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteSupplierProductbyId",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        String DeleteSupplierProductbyId(int _productId, int _supplierId, int _locationId, int _userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveSupplierInfomation",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Supplier SaveSupplierInfomation(Supplier objSupplier, int _productId, int userId);

        /// <summary>
        /// Combines a product id and a location id with paging, so the body carries both ids, the
        /// PageingSorting object, userId and filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSupplierbyLocation",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetProductSupplierbyLocation(int _productId, int _locationId, PageingSorting objPageSort, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetSupplierInfobyId", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Supplier GetSupplierInfobyId(int supplierId, int locationId, int productid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteSupplier",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Supplier DeleteSupplier(int supplierId, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateSupplierIsActiveStatus",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Supplier UpdateSupplierIsActiveStatus(int supplierId, bool isActive,int userId);

        /// <summary>
        /// Takes no arguments but is still reachable only by POST, since no operation in this
        /// contract is marked WebGet.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllSuplierForDDL", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Supplier[] GetAllSuplierForDDL();
    }
}
