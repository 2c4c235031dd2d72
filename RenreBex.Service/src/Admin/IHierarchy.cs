/*
 * Declares the hierarchy operations (listing, audit listing, add or update, copy, delete and
 * activation) as JSON POST routes. Each is reached with a body object whose member names must
 * equal the parameter names exactly. A member that is left out gives its parameter the default
 * value.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Hierarchy operations of AdminService (a catalog holds hierarchies of categories).
    /// </summary>
    [ServiceContract]
    interface IHierarchy
    {
        #region Hierarchy

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllHierarchy", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAllHierarchy(PageingSorting objPage, int userID, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetHierarchyInformationbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Hierarchy GetHierarchyInformationbyId(int id, int userId);

        /// <summary>
        /// Parameters are bound by name, not by position, so objsort may appear anywhere in the
        /// body even though it is declared last.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllHierarchyAuditorial", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAllHierarchyAuditorial(int hierarchyid, int userId, string filter, PageingSorting objsort);

        /// <summary>
        /// The whole body is one member, {"boHierarchy": {...}}. A body without that member calls
        /// this with null.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddUpdatehierarchy", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Hierarchy AddUpdatehierarchy(Hierarchy boHierarchy);

        /// <summary>
        /// objcat is read as a JSON array of Catalog objects. An absent member leaves it null, and
        /// an empty array gives an empty Catalog[].
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/CopyHierarchy", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Hierarchy CopyHierarchy(Hierarchy objhier, Catalog[] objcat);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteHierarchy", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Hierarchy DeleteHierarchy(int hierarchyId, int userId);

        /// <summary>
        /// The members are HierarchyId, IsActive and UserId, capitalised, unlike hierarchyId and
        /// userId in DeleteHierarchy.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateHierarchyIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Hierarchy UpdateHierarchyIsActiveStatus(int HierarchyId, bool IsActive, int UserId);

        #endregion
    }
}
