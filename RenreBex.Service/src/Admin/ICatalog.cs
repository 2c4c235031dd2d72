/*
 * Declares the admin catalog endpoints as a WCF contract over HTTP, each a POST that answers in
 * JSON. The calls list, create, copy and delete catalogs, change their active flag and status, and
 * link hierarchies to catalogs and categories to hierarchies. Body styles are mixed:
 * WrappedRequest operations return their result unwrapped, while Wrapped ones also put the reply
 * inside a member named after the operation plus Result. Every request body is an object keyed by
 * parameter name, so spellings such as userID, UserId and userid are part of the contract.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Declared without an access modifier, so the contract is internal to its assembly.
    /// </summary>
    [ServiceContract]
    interface ICatalog
    {
        #region Catalog

        /// <summary>
        /// Placing WebInvoke before OperationContract changes nothing. The user member is spelled
        /// userID here.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllCatalog", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        CustomGrid GetAllCatalog(PageingSorting objPage, int userID, String filter);

        /// <summary>
        /// Wrapped, so the request must nest the catalog under a boCatalog member and the reply
        /// arrives inside SaveNewCatalogResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveNewCatalog", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Catalog SaveNewCatalog(Catalog boCatalog);

        /// <summary>
        /// UserId is capitalised and comes last. The array is returned inside a
        /// GetHierarchybyCatalogIDResult member.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetHierarchybyCatalogID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Hierarchy[] GetHierarchybyCatalogID(int catalogId, String filter, int UserId);

        /// <summary>
        /// Takes no user or paging arguments and returns an unwrapped Category array.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryForAutoComplete", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetCategoryForAutoComplete(int hierarchyId, String categoryName);

        /// <summary>
        /// The route GetCategoryProductsbyId differs from the method name. Clients address the
        /// route, so renaming the method leaves them working, while editing UriTemplate does not.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryProductsbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetCategoryProductsbyCategoryId(int catId, PageingSorting objPage);

        /// <summary>
        /// Builds from loose name and description strings rather than a Hierarchy object, and
        /// replies with a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveHierarchybyCatalogID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string SaveHierarchybyCatalogID(int catalogId, string hName, string hDesc, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDisassociatedCategoryByHierarchyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetDisassociatedCategoryByHierarchyID(int hierarchyId);

        /// <summary>
        /// Wrapped, so this array comes back inside a GetDisassociatedHierarchyByCatalogIDResult
        /// member, while the category variant above returns its array unwrapped.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetDisassociatedHierarchyByCatalogID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Hierarchy[] GetDisassociatedHierarchyByCatalogID(int catalogId);

        /// <summary>
        /// The hierarchyid and userid members are lower case.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveExistingHierarchy", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Hierarchy SaveExistingHierarchy(int catalogId, int hierarchyid, int userid);


        /// <summary>
        /// _statusOption keeps its leading underscore as the JSON member name.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        Status[] GetAllStatus(int _statusOption);


        /// <summary>
        /// Mixes _catalogId, with an underscore, and userID in one body.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCatalogInformationbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Catalog GetCatalogInformationbyId(int _catalogId, int userID);

        /// <summary>
        /// The paging member is named objsort here, not objPage.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllCatalogAuditorial", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        CustomGrid GetAllCatalogAuditorial(int catalogid, int userId, string filter, PageingSorting objsort);

        [OperationContract]
        [WebInvoke(UriTemplate = "/CopyCatalog", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Catalog CopyCatalog(Catalog objcat);

        [WebInvoke(UriTemplate = "/DeleteCatalog", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Catalog DeleteCatalog(int catalogId, int userId);

        /// <summary>
        /// Int32 and Boolean are the same types as int and bool. The members CatalogId, IsActive
        /// and UserId are sent capitalised.
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdateCatalogIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Catalog UpdateCatalogIsActiveStatus(Int32 CatalogId, Boolean IsActive, Int32 UserId);

        /// <summary>
        /// This call and the next differ only in their middle member, _assignedTo versus _statusTo.
        /// Both reply with an unwrapped string.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveandUpdateCatalogStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string SaveandUpdateCatalogStatus(int _catalogId, int _assignedTo, int _userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveandUpdateCatalogStatusbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string SaveandUpdateCatalogStatusbyID(int _catalogId, int _statusTo, int _userId);

        #endregion
    }
}
