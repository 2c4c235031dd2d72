/*
 * Declares the common admin WCF contract: per-user dashboard items (listing, listing the
 * unassociated ones, saving at a position and deleting), site settings, and quick and advanced
 * product search, all as JSON POST operations.
 */
namespace RenreBex.Service.Admin
{
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using RenreBex.BO;
    using System.ServiceModel.Activation;

    /// <summary>
    /// The dashboard and site-setting operations use the Wrapped body style, so each reply sits
    /// under a member named after the method plus Result. The two search operations use
    /// WrappedRequest and return bare product arrays.
    /// </summary>
    [ServiceContract]
    public interface ICommon
    {
        /*DashBoard*/

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDashboardByUserID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Dashboard[] GetDashboardByUserID(Int32 userID);
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDisassociatedDashBoardItemsByUserID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Dashboard[] GetDisassociatedDashBoardItemsByUserID(Int32 userID);
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveDashBoardItems", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Dashboard SaveDashBoardItems(Int32 userID, Int32 itemID, Int32 position);
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDashBoardItems", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Dashboard DeleteDashBoardItems(Int32 id, Int32 userID);

        /// <summary>
        /// This operation takes no parameters, and its array comes back under
        /// ConfigurationGetSiteSettingsResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ConfigurationGetSiteSettings", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        SiteSetting[] ConfigurationGetSiteSettings();

        #region Common Search
        /// <summary>
        /// All thirteen parameters must be sent as named members of one JSON object, spelled and
        /// cased as declared here, for example tabletype and websiteid.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCommonProductSearch", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Product[] GetCommonProductSearch(string searchby, string typeattributeId, string searchValue, int userId, string filter,
          int selectFuncId, int productId, int typeGroupId, int customerID, int customerGroupID, int customerCompanyID, String tabletype, Int32 websiteid);
        /// <summary>
        /// The JSON member is named CategoryId, but it must hold a whole Product object, not a
        /// number.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCommonProductAdvancedSearch", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Product[] GetCommonProductAdvancedSearch(Product CategoryId, int selectFuncId, int typeGroupId, int customerID);
        #endregion
    }
}
