/*
 * Declares the user and user-group administration endpoints of a WCF web service, each bound to an
 * HTTP POST at its UriTemplate path with JSON replies. Callers read and page groups and users,
 * change group or role assignment, toggle active flags and delete records. Paged reads return a
 * CustomGrid driven by a PageingSorting argument. Most operations use the WrappedRequest style, so
 * the JSON body is one object keyed by parameter name and the reply is the bare value.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using RenreBex.BO;
using RenreBex.Common;
using System.ServiceModel.Web;

namespace RenreBex.Service.Admin
{
    [ServiceContract]
    interface IUserGroup
    {
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetUserGroupInfo",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        UserGroup GetUserGroupInfo(int groupID, int userId);

        /// <summary>
        /// Parameters are declared as objPage, filter, userId, unlike the user and supplier
        /// listings. Order does not matter on the wire, because the wrapped body binds by name.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllUserGroupbyPaging",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetAllUserGroupbyPaging(PageingSorting objPage, string filter, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateUserGroupDetails",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        UserGroup SaveAndUpdateUserGroupDetails(UserGroup objUserGroup, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetUserListByGroupID",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetUserListByGroupID(int usergroupid, PageingSorting objPage, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllUserGroups",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        UserGroup[] GetAllUserGroups(string filter, int userid);

        /// <summary>
        /// Takes only the target userID and the flag, with no acting-user id, unlike the group and
        /// supplier status calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateUserIsActiveStatus",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        BO.User UpdateUserIsActiveStatus(int userID, bool isActive);

        /// <summary>
        /// This call and the role-assignment call below take only a user id and a group or role id
        /// and answer with a string, so callers get no updated User back.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveandUpdateUserByUserGroupID",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        String SaveandUpdateUserByUserGroupID(int userID, int userGroupid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveandUpdateUserByUserRoleID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        String SaveandUpdateUserByUserRoleID(int userID, int userRoleid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteUserFromUserGroup",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        BO.User DeleteUserFromUserGroup(int userID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateUserGroupIsActiveStatus",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        String UpdateUserGroupIsActiveStatus(int userGroupid, bool isActive);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteUserGroup",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        UserGroup DeleteUserGroup(int userGroupid, int UserId);

        /// <summary>
        /// The single argument identifies the user to load; its body key is UserId with a capital
        /// U.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetUserInfo",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        BO.User GetUserInfo(int UserId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveUserDetails",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        BO.User SaveUserDetails(BO.User objUser,int UserId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllUsers",ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetAllUsers(PageingSorting objpage, int userId, string filter);

        /// <summary>
        /// Unlike the other operations here, this one uses the Wrapped style with an explicit JSON
        /// request format. The reply is therefore also wrapped: the client receives an object
        /// holding the User under the key IsActiveStatusUserListResult, not the bare User.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/IsActiveStatusUserList", ResponseFormat = WebMessageFormat.Json, RequestFormat= WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        BO.User IsActiveStatusUserList(int UserListID, int userId, bool isActive);

    }
}
