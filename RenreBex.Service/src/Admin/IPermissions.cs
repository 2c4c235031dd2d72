/*
 * Declares the WCF web contract for permission management. It lists permissions overall or by
 * role, fetches one permission by id, saves and deletes permissions, and links or unlinks a
 * permission and a role. Each operation is a JSON-returning HTTP POST with the WrappedRequest body
 * style, and none of them takes a user id or filter.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace RenreBex.Service.Admin
{
    [ServiceContract]
    interface IPermissions
    {
        [WebInvoke(UriTemplate = "/ViewPermissions", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Permission[] ViewPermissions(BO.Role objRole);

        [WebInvoke(UriTemplate = "/DeletePermission", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Permission DeletePermission(BO.Permission objPermission);

        [WebInvoke(UriTemplate = "/SavePermission", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Permission SavePermission(BO.Permission objPermission);

        [WebInvoke(UriTemplate = "/GetPermissionByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Permission GetPermissionByID(int id);

        /// <summary>
        /// All three inputs are ints, read from the JSON members named roleid, permissionid and
        /// value.
        /// </summary>
        [WebInvoke(UriTemplate = "/AssociateDisassociatePermissionAndRole", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Permission AssociateDisassociatePermissionAndRole(int roleid, int permissionid, int value);

        [WebInvoke(UriTemplate = "/ViewPermissionsByRole", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Permission[] ViewPermissionsByRole(BO.Role objRole);
    }
}
