/*
 * Declares a WCF REST contract for account and site administration, where every operation is
 * invoked by HTTP POST and answers in JSON.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;
namespace RenreBex.Service.Admin
{
    [ServiceContract]
    interface IAccount
    {
        /// <summary>
        /// With WrappedRequest, the JSON body must carry each parameter as a member named after it,
        /// here objBOShopper, while the returned Shopper is sent unwrapped.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Login", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Shopper Login(Shopper objBOShopper);
        [OperationContract]
        [WebInvoke(UriTemplate = "/RegistrationCompanyAndShopper", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Shopper RegisterCompanyAndShopper(Company objCompany, Shopper objShopper, int userId);
        /// <summary>
        /// Clients must post to the route spelled ShopperRegisteration, which differs from the
        /// method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ShopperRegisteration", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Shopper RegisterShopper(Shopper objShopper, int userId);

        /// <summary>
        /// Wrapped style also wraps the response, so by default the array arrives inside a member
        /// named GetSiteSettingsResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetSiteSettings", Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        SiteSetting[] GetSiteSettings();

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveSiteSettings", Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        string SaveSiteSettings(SiteSetting[] objsite);        

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllUser", Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        Shopper[] GetAllUser(int userId);
    }
}
