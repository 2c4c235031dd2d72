/*
 * Declares the HTTP endpoints for role management and for the permission values attached to each
 * role. All are POSTs with JSON replies. Most use WrappedRequest, so only the request body is an
 * object keyed by parameter names. GetPermissionGroupTypeByModuleID uses Wrapped instead, so its
 * reply is also enveloped under a "GetPermissionGroupTypeByModuleIDResult" key.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex;
using RenreBex.BO;
using RenreBex.BLL;

namespace RenreBex.Service.Admin
{
    [ServiceContract]
   interface IRoles
    {
         #region "Roles"

        /// <summary>
        /// SaveRole and DeleteRole take the whole BO.Role object instead of an id, so the client sends
        /// every field the role needs.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveRole", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Role SaveRole(BO.Role objRole);

        /// <summary>
        /// The posted Role acts as the search criteria. userId and filter are sent alongside it,
        /// and every matching role comes back as an array.
        /// </summary>
        [WebInvoke(UriTemplate = "/SearchRoles", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        BO.Role[] SearchRoles(BO.Role objRole, int userId, string filter);

        /// <summary>
        /// Looks up one role by id. The caller's userId travels with it.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetRoleByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        BO.Role GetRoleByID(int id, int userId);

        /// <summary>
        /// Like SaveRole, this takes the full Role object rather than an id. It returns a Role.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeleteRole", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]
        
        BO.Role DeleteRole(BO.Role objRole);

        #endregion

        #region "Permission"

        /// <summary>
        /// Narrows the permissions by role, module and submodule. The role key is "RoleId", with a
        /// capital R.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetPermissionbyRoleID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        BO.Permission[] GetPermissionbyRoleID(int RoleId, int moduleID, int submoduleID);


        /// <summary>
        /// Returns one Permission for the given role and permission id pair.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetSubPermissionbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        BO.Permission GetSubPermissionbyID(int roleId, int permissionId);


        /// <summary>
        /// The permission value is posted as a string, not a typed value. This one call handles
        /// both saving and updating the role and permission pair.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveandUpdatePermissionValuebyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]
        
        BO.Permission SaveandUpdatePermissionValuebyID(int RoleID, int PermissionId, string permissionValue,int UserId);

        #endregion


        /// <summary>
        /// Because this uses Wrapped, clients must unwrap the array from the
        /// "GetPermissionGroupTypeByModuleIDResult" property of the reply.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetPermissionGroupTypeByModuleID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        PermissionGroupTypes[] GetPermissionGroupTypeByModuleID(int moduleID);
    }
}
