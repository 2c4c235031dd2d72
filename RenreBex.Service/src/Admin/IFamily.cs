/*
 * Declares the product-family operations and the operations on attributes associated with
 * families, as JSON POST routes. The host's wrapped-request reader binds each JSON body member
 * only to a parameter with exactly its name. Several parameters here start with an underscore or a
 * capital, and the body must use those spellings. A member that matches no parameter is skipped,
 * and that parameter keeps its default, so a misspelled id arrives as 0.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Product family operations of AdminService: families and the attributes associated with them.
    /// </summary>
    [ServiceContract]
    interface IFamily
    {
        #region Family

        /// <summary>
        /// Note the capitalised UserId member. A body sending "userId" leaves UserId at 0 and
        /// passes only filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllFamily", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Family[] GetAllFamily(int UserId, string filter);

        /// <summary>
        /// The body member is "_familyId", underscore included. {"familyId": 3} leaves _familyId at
        /// 0.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributesbyFamilyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Family GetAttributesbyFamilyId(int _familyId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveFamily", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Family SaveFamily(Family objfamily, int userId);

        /// <summary>
        /// Both members carry the underscore: {"_familyId": 3, "_userId": 1}.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteFamily", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Family DeleteFamily(int _familyId, int _userId);

        /// <summary>
        /// "_attributeid" has a lowercase i, so a member named "_attributeId" would be skipped and
        /// the value would arrive as 0.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteAttributebyFamilyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Family DeleteAttributebyFamilyId(int _familyId, int _attributeid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductFamily", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetProductFamily(PageingSorting objsort, int userid, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetFamilyInformationbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Family GetFamilyInformationbyId(int familyId, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateProductFamily", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Family SaveAndUpdateProductFamily(Family objGroup, int userId);

        /// <summary>
        /// The members are familyId, IsActive and UserID, each spelled exactly so. The reply is a
        /// bare JSON string rather than a Family.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateProductFamilyIsActiveStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string UpdateProductFamilyIsActiveStatusByID(int familyId, bool IsActive, int UserID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributeNotAssociateFamily", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ProductAttribute[] GetAttributeNotAssociateFamily(int familyId);

        /// <summary>
        /// The paging member here is the lowercase objsort. It is bound by name, so it may come
        /// before or after familyId in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributeAssociateFamily", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAttributeAssociateFamily(int familyId, PageingSorting objsort, int userid, string filter);

        #endregion
    }
}
