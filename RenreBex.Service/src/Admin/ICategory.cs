/*
 * Declares the WCF service contract for category administration over HTTP. It covers reading
 * category trees and relationships within a hierarchy, and creating, copying, sorting, saving and
 * deleting categories. It also covers the attributes, attribute groups and products linked to
 * categories. Every operation is an HTTP POST at its UriTemplate, so clients address the template
 * path rather than the method name. Paged listings take a PageingSorting and return a CustomGrid,
 * and every write operation also takes a user id.
 */
#region NameSpaces

using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using System.ServiceModel.Configuration;
using RenreBex.BO;

#endregion

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// With a wrapped request body, the JSON object's member names must equal the parameter names
    /// exactly as written, including the mixed casing (ParentId, userid, _categoryId). Renaming a
    /// parameter therefore changes what clients must send, even though the C# signature still
    /// compiles against callers.
    /// </summary>
    [ServiceContract]
    interface ICategory
    {
        #region Category

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryByParentId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetCategoryByParentId(int ParentId, int UserID, string filter, int HierarchyId);
        /// <summary>
        /// The parameter order differs from GetCategoryByParentId. Wrapped members are matched by
        /// name, not position, so the order of members in the JSON body does not matter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryandSubCategoryByParentId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetCategoryandSubCategoryByParentId(int ParentId, int hierarchyID, int userid, string filter);
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateCategoryActiveStatusbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category UpdateCategoryActiveStatusbyID(int CatId, bool IsActive, int UserID);
        /// <summary>
        /// The input is a CustomGrid, the same type the paged reads return, posted back under the
        /// member name objCat.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/CategorySortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category CategorySortOrder(CustomGrid objCat, int userID);
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddNewCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category AddNewCategory(Category objCat, int userID);
        [OperationContract]
        [WebInvoke(UriTemplate = "/CopyCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category CopyCategory(int sourceCatId, int desCatId, int userID, int copyCutId, int selectedHierarchyId);
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category DeleteCategory(int categoryId, int userId, int parentcatid);
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllCategorybyPageing", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllCategorybyPageing(PageingSorting objPage, int userId, string filter);
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category SaveCategory(Category objCat, int userID, int hierarchyId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryInformationbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category GetCategoryInformationbyId(int catId, int userId);
        /// <summary>
        /// The blank line between the attributes and the method has no effect, and both attributes
        /// still apply to GetCategoryAttributeValuesId.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryAttributeValuesId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]

        CustomGrid GetCategoryAttributeValuesId(int catId, PageingSorting objPage, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryProductsbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetCategoryProductsbyId(int catId, PageingSorting objPage, int userId, string filter);
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCatAttributesValuesbySelectedCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeType[] GetCatAttributesValuesbySelectedCategory(int catId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveCategoryAttributeValues", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category SaveCategoryAttributeValues(Category objCat, int userId);
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryProductsbySelectedCatIds", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetCategoryProductsbySelectedCatIds(int sourceCatId, int selectedCatId, PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Because the body style is Wrapped rather than WrappedRequest, the string result comes
        /// back inside an object member named SaveCategoryProductsbyIdResult instead of as a bare
        /// JSON string. selectedProductIds is one string, not an array, so the ids must be packed
        /// into it in whatever form the implementation reads.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveCategoryProductsbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string SaveCategoryProductsbyId(int catid, string selectedProductIds, int userIds);

        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateCategoryAttrActiveStatusbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category UpdateCategoryAttrActiveStatusbyID(int CatId, int AttrType, bool IsActive, int UserID);

        #endregion

        /// <summary>
        /// Because the body style is Wrapped, the attribute array arrives under the member
        /// CatGrid_SelectAttributebyAttributeTypeIDResult, not as a top-level array.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/CatGrid_SelectAttributebyAttributeTypeID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ProductAttribute[] CatGrid_SelectAttributebyAttributeTypeID(int typeId);

        /// <summary>
        /// Clients post to /GetFindReplaceProductAttributeValues, but the wrapped reply is keyed by
        /// the operation name, CatGrid_GetFindReplaceProductAttributeValuesResult. Product and
        /// attribute ids and the option flags travel as strings, while isFind and isReplace are
        /// integers.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetFindReplaceProductAttributeValues", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid CatGrid_GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText, string selectedoptions, string selectmatchcase, int isFind, int isReplace, int userId);

        /// <summary>
        /// The product ids, attribute ids, values and multiline flags each arrive as a separate
        /// JSON string array, alongside the two boolean switches isOverWrite and typeOfOp.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAttributestoCategoryProducts", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string SaveAttributestoCategoryProducts(int catId, string[] productIds, string[] attributeId, string[] attributevalues, string[] isMultiline, bool isOverWrite, bool typeOfOp, int userId);
        /// <summary>
        /// This operation takes no parameters, so the wrapped request has no members to match.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetAllCategory();


        /// <summary>
        /// Neither ResponseFormat nor RequestFormat is set here. The reply therefore uses the
        /// endpoint behaviour's default format, which is XML unless configured otherwise, and it is
        /// also wrapped in a result member. The only inputs are hierarchyId, userId and filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryByHierarchyIDandParentId", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        Category[] GetCategoryByHierarchyIDandParentId(Int32 hierarchyId, Int32 userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryRelationShipByHierarchyIDAndCategoryID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Category[] GetCategoryRelationShipByHierarchyIDAndCategoryID(Int32 hierarchyId, Int32 parentCategoryId, Int32 selectedCategoryId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryAttributeGroupTypeAndGroups", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CategoryAttributeGroupType[] GetCategoryAttributeGroupTypeAndGroups(Int32 groupTypeID, Int32 categoryID);

        /// <summary>
        /// The body member names keep the leading underscores (_categoryId, _categoryAttrId) next
        /// to typeId, the PageingSorting object and filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributesNotAssociatedToCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAttributesNotAssociatedToCategory(int typeId, int _categoryId, int _categoryAttrId, PageingSorting objPageSort, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllAdminCategoryGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AttributeGroupType[] GetAllAdminCategoryGroupType(Int32 UserId, string filter);

        /// <summary>
        /// This differs from GetCategoryInformationbyId by its route and by the extra filter
        /// member.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryInformationbyCategoryId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category GetCategoryInformationbyCategoryId(int catId, int userId, string filter);


        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryDataType", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AttributeType[] GetCategoryDataType();

        /// <summary>
        /// The attribute ids arrive as one string member spelled _attrbuteIds, so clients must use
        /// that exact spelling.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveSearchAttrToCategoryAttribute", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Category SaveSearchAttrToCategoryAttribute(string _attrbuteIds, Int32 _categoryId, Int32 _userId, Int32 _groupTypeId);

        /// <summary>
        /// The string result is wrapped and comes back under DeleteCategoryAttributebyIDResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteCategoryAttributebyID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        String DeleteCategoryAttributebyID(Int32 _categoryId, Int32 _attributeId, Int32 _userId);


        /**** CategoryDetail****/

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveCategoryDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Category SaveCategoryDetails(Category CategoryInfo, Category[] RelatedCategory, CategoryAttributes[] CategoryAttributes, RenreBex.BO.SiteSettings.SiteSetting[] objmeta, Int32 userId, int hierarchyID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetRelationShipByCategoryID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetRelationShipByCategoryID(int categoryId, int hierarchyId, int UserID, string Filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteCategoryProductbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string DeleteCategoryProductbyID(int productid, int categoryid, int userid);


        /// <summary>
        /// SelectedCatId is an extra input compared with GetCategoryByParentId, and the route is
        /// separate.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryByParentIdWithoutChild", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetCategoryByParentIdWithoutChild(int ParentId, int UserID, string filter, int HierarchyId, int SelectedCatId);

        /// <summary>
        /// The client posts whole Category objects in arrCategories. The route is spelled
        /// /GetAllChildCategroy, and callers must use that exact path.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllChildCategroy", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Category[] GetAllChildCategroy(Category[] arrCategories, int HierarchyId, int UserID, string filter);

    }
}
