/*
 * Declares the WCF REST contract for dealer-portal website administration: listing, activating,
 * deleting, saving and reading websites, their dealer settings and per-website countries. Each
 * operation is a POST with a JSON response, and its arguments are bound by parameter name from a
 * wrapped request body.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using RenreBex.BO;
using RenreBex.BO.DealerPortal;


namespace RenreBex.Service.DealerPortal
{
    /// <summary>
    /// Default contract name and namespace apply, and like IDealerProduct the interface is
    /// internal.
    /// </summary>
    [ServiceContract]
    interface IWebsite
    {
        /// <summary>
        /// Only the request is wrapped here, so the grid is returned bare, while
        /// WebsiteIsActiveStatus below wraps its Website under WebsiteIsActiveStatusResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllWebsites", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllWebsites(int websiteId, PageingSorting objPage, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/WebsiteIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Website WebsiteIsActiveStatus(int websiteId, int userId, bool isActive);

        /// <summary>
        /// Takes only websiteId, with no user id, unlike the status change above.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteWebsite", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Website DeleteWebsite(int websiteId);

        /// <summary>
        /// The Website is sent under websitebo and the saved one is read from
        /// SaveAndUpdateWebsiteResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateWebsite", Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        Website SaveAndUpdateWebsite(Website websitebo, int userid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetWebsiteDetailsByID", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Website GetWebsiteDetailsByID(int WebsiteId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllWebsiteForSettings", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Website[] GetAllWebsiteForSettings(int websiteid, int userid);

        /// <summary>
        /// Takes a groupId alongside websiteId and returns the Website bare.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllSettingByWebsiteId", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Website GetAllSettingByWebsiteId(int websiteId, int groupId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateDealerSetting", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Website SaveAndUpdateDealerSetting(Website objInfo, int userId);

        /// <summary>
        /// Keys countryID, IsActive, WebsiteId, typeId and UserID must match this mixed
        /// capitalization, and the string result is wrapped under
        /// UpdateCountryIsActivebyIDandWebsiteIDResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateCountryIsActivebyIDandWebsiteID", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json)]
        string UpdateCountryIsActivebyIDandWebsiteID(int countryID, bool IsActive, int WebsiteId, int typeId, int UserID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllCountryforWebSiteSettings", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetAllCountryforWebSiteSettings(PageingSorting objPage, int websiteId, int userId, string filter);

    }
}
