/*
 * Declares the WCF web-HTTP operations that clients post to for reading, saving, deleting,
 * reordering and toggling product attributes, attribute groups and attribute group types. The
 * operations come in parallel unprefixed, Admin and Category sets. Every operation takes POST at a
 * UriTemplate equal to its method name and replies with JSON. Most take their arguments wrapped in
 * one JSON body object, so each parameter name is part of what the client must send, and renaming
 * a parameter changes the request format.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Each member below carries OperationContract, which is what exposes it. A method added
    /// without that attribute is not an operation of the contract.
    /// </summary>
    [ServiceContract]
    internal interface IAttribute
    {
        /// <summary>
        /// With a wrapped request, objPageSort, userId and filter arrive as named members of one
        /// JSON body object, and the call replies with a CustomGrid.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAttributeGroupType(PageingSorting objPageSort, int userId, string filter);

        /// <summary>
        /// Here grouptypeid is all lowercase, while GetAttributeGroups spells it grouptypeID. Each
        /// body member must match the spelling of its own operation's parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDisassociatedAttribute", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        ProductAttribute[] GetDisassociatedAttribute(int grouptypeid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributeGroups", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAttributeGroups(int grouptypeID);

        /// <summary>
        /// The delete calls return an AttributeGroupType or AttributeGroup object rather than void
        /// or a status string, so clients read the reply as that JSON object.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType DeleteAttributeGroupType(int grouptypeID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup DeleteAttributeGroup(int groupid);

        /// <summary>
        /// Takes the type's fields as separate scalar members, unlike the Admin and Category save
        /// calls, which take a whole AttributeGroupType object plus userId.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType SaveAndUpdateAttributeGroupType(string name, string Description, int groupTypeID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup SaveAttributeGroup(AttributeGroup objAttri);

        /// <summary>
        /// Takes a whole CustomGrid as its only argument, under the body member objgrouptype. The
        /// five other sort-order operations use the same member name.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AttributeGroupTypeSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType AttributeGroupTypeSortOrder(CustomGrid objgrouptype);

        /// <summary>
        /// Returns an AttributeGroup, although its wrapped argument is still named objgrouptype.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AttributeGroupSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup AttributeGroupSortOrder(CustomGrid objgrouptype);

        /// <summary>
        /// The paging object is named objpage here, not objPageSort as in the other grid reads, and
        /// userid is lowercase. Clients must send these exact member names.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributeGridGroupBy", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAttributeGridGroupBy(int TypeId, PageingSorting objpage, int userid, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributeByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        ProductAttribute GetAttributeByID(int id, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateAttribute", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        ProductAttribute SaveAndUpdateAttribute(ProductAttribute objpro);

        /// <summary>
        /// HtmlExpression, userId, IsDefaultChecked and UpdRegExAttrId are sibling members of the
        /// wrapped body next to objpro, not fields inside the attribute object.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateAttributeDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        ProductAttribute UpdateAttributeDetails(ProductAttribute objpro, string HtmlExpression, int userId, bool IsDefaultChecked, string UpdRegExAttrId);

        /// <summary>
        /// Takes and returns a plain string, so WCF serializes only text here. Any structure inside
        /// AttributeDetails is not described by this contract.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateAttributeNumericValues", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string UpdateAttributeNumericValues(string AttributeDetails);

        /// <summary>
        /// The parameter names Id, IsActive and UserID must be sent with this capitalization, which
        /// differs from the userId used by most other calls.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateAttributeIsActive", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string UpdateAttributeIsActive(int Id, bool IsActive, int UserID);

        /// <summary>
        /// Unlike most operations, this one uses Wrapped, so the response is wrapped too. The
        /// AttributeGroup arrives inside a JSON object under DeleteAttributeResult instead of as
        /// the top-level object. Switching to WrappedRequest would change the reply shape that
        /// clients parse.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAttribute", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AttributeGroup DeleteAttribute(int attrID, int userId);

        /// <summary>
        /// Starts the Admin set. It mirrors the unprefixed group-type calls but adds userId to the
        /// saves, deletes and by-id lookups.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAdminAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAdminAttributeGroupType(PageingSorting objPageSort, int userId, string filter);

        /// <summary>
        /// Takes a whole AttributeGroupType object plus userId, where the unprefixed save takes
        /// name, Description and groupTypeID as scalars.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateAdminAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType SaveAndUpdateAdminAttributeGroupType(AttributeGroupType objAttrGroup, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAdminAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType DeleteAdminAttributeGroupType(int grouptypeID, int userId);

        /// <summary>
        /// Unlike GetAttributeGroups, which takes only grouptypeID, this read also takes paging,
        /// user and filter members.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAdminAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAdminAttributeGroup(int grouptypeID, PageingSorting objPageSort, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAdminAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup DeleteAdminAttributeGroup(int groupid, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAdminAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup SaveAdminAttributeGroup(AttributeGroup objAttri, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAdminGroupTypebyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType GetAdminGroupTypebyID(int grouptypeID, int userId);

        /// <summary>
        /// Takes only a search string and returns a bare array, with no paging, user or filter
        /// member.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributeForAutoComplete", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        ProductAttribute[] GetAttributeForAutoComplete(string search);

        /// <summary>
        /// The Admin sort-order calls take no userId, unlike the other Admin writes.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AdminAttributeGroupTypeSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType AdminAttributeGroupTypeSortOrder(CustomGrid objgrouptype);

        [OperationContract]
        [WebInvoke(UriTemplate = "/AdminAttributeGroupSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup AdminAttributeGroupSortOrder(CustomGrid objgrouptype);

        /// <summary>
        /// Takes attrigrouptypeid and attrtypeid as separate wrapped members, plus a trailing
        /// typeID that SearchCategoryAttributes does not have.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SearchProductAttributes", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        ProductAttribute[] SearchProductAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId, string filter, int typeID);

        /// <summary>
        /// Starts the Category set. It is parallel to the Admin set, with the same parameter names
        /// except in GetCategoryGroupTypebyID.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetCategoryAttributeGroupType(PageingSorting objPageSort, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateCategoryAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType SaveAndUpdateCategoryAttributeGroupType(AttributeGroupType objAttrGroup, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteCategoryAttributeGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType DeleteCategoryAttributeGroupType(int grouptypeID, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetCategoryAttributeGroup(int grouptypeID, PageingSorting objPageSort, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteCategoryAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup DeleteCategoryAttributeGroup(int groupid, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveCategoryAttributeGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup SaveCategoryAttributeGroup(AttributeGroup objAttri, int userId);

        /// <summary>
        /// The user parameter is spelled userID here, while GetAdminGroupTypebyID spells it userId.
        /// The body member must follow this spelling.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCategoryGroupTypebyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType GetCategoryGroupTypebyID(int grouptypeID, int userID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/CategoryAttributeGroupTypeSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroupType CategoryAttributeGroupTypeSortOrder(CustomGrid objgrouptype);

        [OperationContract]
        [WebInvoke(UriTemplate = "/CategoryAttributeGroupSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup CategoryAttributeGroupSortOrder(CustomGrid objgrouptype);

        /// <summary>
        /// Uses groupTypeID in camel case rather than grouptypeID, and returns an AttributeGroup
        /// object. AdminCategoryAttributeIsActiveStatusbyId below has the same signature.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AdminProductAttributeIsActiveStatusbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup AdminProductAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/AdminCategoryAttributeIsActiveStatusbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        AttributeGroup AdminCategoryAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId);

        /// <summary>
        /// Takes the same members as SearchProductAttributes except typeID.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SearchCategoryAttributes", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        ProductAttribute[] SearchCategoryAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId, string filter);

        /// <summary>
        /// Method to get the List of attributeGroupType and attributeType's, used while copying
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllAttribute", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AttributeType[] GetAllAttribute();
    }
}
