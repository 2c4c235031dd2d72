/*
 * Declares the WCF REST contract for customer login, site settings and company-plus-customer
 * registration, each a JSON POST with a wrapped request and bare response.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using RenreBex.BO;
using RenreBex.BLL;


namespace RenreBex.Service.SKUSPHERE
{
    [ServiceContract]
    interface ICustomer
    {
        /// <summary>
        /// Attribute order has no effect; WebInvoke and OperationContract together publish the
        /// method at /CustomerLogin.
        /// </summary>
        [WebInvoke(UriTemplate = "/CustomerLogin", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        [OperationContract]
        BO.Customer.Detail CustomerLogin(BO.Customer.Detail objBOCustomer);
        /// <summary>
        /// With no parameters, the request body has no members; the settings come back as a bare
        /// array.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetSiteSettings", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        [OperationContract]
        SiteSetting[] GetSiteSettings();

        [WebInvoke(UriTemplate = "/RegisterCompanyAndCustomer", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        [OperationContract]
        BO.Customer.Detail RegisterCompanyAndCustomer(Company objCompany, BO.Customer.Detail objCustomer, int userId);

    }
}
