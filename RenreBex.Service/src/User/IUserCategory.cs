/*
 * Declares a WCF service contract for category and product lookups, served as web endpoints. Every
 * operation is an HTTP POST on its own URI template. Each takes its arguments as named members of
 * one wrapped JSON request body and returns JSON built from RenreBex.BO types. The interface has
 * no access modifier, so it is internal.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.User
{
    /// <summary>
    /// WCF exposes only members marked OperationContract as operations, and all eight members here
    /// carry it.
    /// </summary>
    [ServiceContract]
    interface IUserCategory
    {
        #region GetCategoryHierarchy
        /// <summary>
        /// With a wrapped request, a client posts a body such as {"shopperId": 5}, and each JSON
        /// member name must match its parameter name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetCategoryHierarchy", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetCategoryHierarchy(int shopperId);
        #endregion

        #region GetSubCategoryProducts
        [WebInvoke(Method = "POST", UriTemplate = "/GetSubCategoryProducts", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        CategoriesAndProducts GetSubCategoryProducts(int categoryId, int shopperId);
        #endregion

        #region GetCategoryProducts
        /// <summary>
        /// The paging and sorting object goes as a nested JSON object under the member "objSort",
        /// beside categoryId and shopperId.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "/GetCategoryProducts", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        CategoriesAndProducts GetCategoryProducts(int categoryId, int shopperId, PageingSorting objSort);
        #endregion

        #region GetRelatedProductsbyProductId
        [WebInvoke(Method = "POST", UriTemplate = "/GetRelatedProductsbyProductId", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Product[] GetRelatedProductsbyProductId(int productId);
        #endregion

        #region GetCategoryListAndProductListbyId
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GetCategoryListAndProductListbyId", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CategoriesAndProducts GetCategoryListAndProductListbyId(int categoryId, int listId);
        #endregion

        #region GetCategoryByParentId

        /// <summary>
        /// The JSON member must be spelled "ParentId", with a capital P, to match this parameter.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "/GetCategoryByParentId", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
          [OperationContract]
        Category[] GetCategoryByParentId(int ParentId);

        #endregion

        #region B2B GetCategoryHierarchy
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/B2BGetCategoryHierarchy", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] B2BGetCategoryHierarchy(int shopperId);
        #endregion

        #region B2BGetAllCategory
        /// <summary>
        /// The operation has no parameters, so its wrapped request body carries no members.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/B2BGetAllCategory", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] B2BGetAllCategory();
        #endregion
    }
}
