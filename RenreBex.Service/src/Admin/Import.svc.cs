/*
 * Declares a WCF contract with two JSON operations reached by POST: one returns an array of
 * attribute types, the other receives categories, a product, product and category attributes and a
 * user ID, and returns a string.
 */
namespace RenreBex.Service.Admin
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using RenreBex.Common;
    using RenreBex.BLL;
    using RenreBex.BO;

    [ServiceContract]
    interface IImport
    {
        #region Methods

        [OperationContract, WebInvoke(UriTemplate = "/GetAllAttributesForIMPORT", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AttributeType[] GetAllAttributesForIMPORT();

        /// <summary>
        /// Because of WrappedRequest, the request body must be a JSON object whose member names
        /// match these parameter names, such as impObjCategory and userID.
        /// </summary>
        [OperationContract, WebInvoke(UriTemplate = "/FinalImport", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string FinalImport(BO.Category[] impObjCategory, BO.Product impObjProduct, ProductAttribute[] impObjProdAttr, CategoryAttributes[] impObjCatAttr,int userID);

        #endregion
    }
}
