/*
 * Declares the HTTP endpoints for shoppers and companies, along with lookup lists for countries,
 * states, roles, shipping and payment methods, and contacts. Every operation is a POST with a JSON
 * reply. GetAllShopper, GetShopperByID and GetShoppersForCompany use Wrapped, so their replies are
 * enveloped under a "<MethodName>Result" key. The others use WrappedRequest and return bare JSON.
 * Request bodies are JSON objects whose keys are the parameter names exactly as written, including
 * their mixed casing.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex;
using RenreBex.BO;
using System.Data.SqlClient;

namespace RenreBex.Service.Admin
{
    [ServiceContract]
    interface IShopper
    {
        /// <summary>
        /// Paged with a PageingSorting under the key "objPageSort". It returns a GridModel, which
        /// is a different type from the CustomGrid used by the other admin grids.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllShopper", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        GridModel GetAllShopper(PageingSorting objPageSort);

        /// <summary>
        /// Both this and GetShopperDetailsbyID take an int and return a Shopper. They differ on the
        /// wire: this reply is enveloped, while the other is bare.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetShopperByID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        Shopper GetShopperByID(int id);

        /// <summary>
        /// Posts a Company object rather than an id, and returns a GridModel. Compare
        /// GetShopperListByCompanyID, which takes an int and returns a plain Shopper array.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetShoppersForCompany", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        GridModel GetShoppersForCompany(Company objCompany);

        /// <summary>
        /// Takes no parameters and returns every Country record.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetCountryList", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        Country[] GetCountryList();


        /// <summary>
        /// The name comes back as a bare JSON string rather than an object.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetCountryNameByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        string GetCountryNameByID(int countryID);

        /// <summary>
        /// Like GetCountryNameByID, the result is a bare JSON string.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetStateNameByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        string GetStateNameByID(int stateID);


        /// <summary>
        /// Although the operation speaks of a country, the body key is "stateID", so clients must
        /// post the value under that name.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetStateByCountryID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        State[] GetStateByCountryID(int stateID);

        #region "Search Company Users"

        /// <summary>
        /// The posted path is /SearchCompanyUserDetails, but the operation is SearchCompany.
        /// Routing follows the UriTemplate, not the method name.
        /// </summary>
        [WebInvoke(UriTemplate = "/SearchCompanyUserDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        Company[] SearchCompany(Company objSearchCompany);

        #endregion


        #region "Search Shopper"
        /// <summary>
        /// Search by example: the posted Shopper carries the criteria, and the matches return as an
        /// array.
        /// </summary>
        [WebInvoke(UriTemplate = "/SearchShopperDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        Shopper[] SearchShopperDetails(Shopper objSearchShopper);

        #endregion

        [WebInvoke(UriTemplate = "/GetCompanydetailsbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        Company GetCompanydetailsbyID(int CompanyId);

        /// <summary>
        /// The parameter order here is filter then userid, the reverse of most other calls. Order
        /// does not matter in a wrapped JSON body, but the keys must match.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllRoles", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        Role[] GetAllRoles(string filter, int userid);

        /// <summary>
        /// One call creates the shopper together with its budget. The resulting Shopper is
        /// returned.
        /// </summary>
        [WebInvoke(UriTemplate = "/RegisterShopperandBudget", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        Shopper RegisterShopperandBudget(Shopper objShopper, int userId);

        #region Edit Shopper

        /// <summary>
        /// The body key is "ShopperID", with a capital S.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetShopperDetailsbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
     
        Shopper GetShopperDetailsbyID(int ShopperID);
        #endregion


        /// <summary>
        /// Removes a shopper. Deactivating one is a separate endpoint, DeActivatedShopper.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeleteShopperUser", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        
        Shopper DeleteShopperUser(int ShopperID, int userId);

        /// <summary>
        /// Takes no parameters and returns every Company record.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllCompany", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        Company[] GetAllCompany();

        /// <summary>
        /// Takes no parameters and returns the list of ShippingMethod records.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetShippingMethod", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        ShippingMethod[] GetShippingMethod();

        /// <summary>
        /// Takes no parameters and returns the list of PaymentMethods records.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetPaymentMethods", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        PaymentMethods[] GetPaymentMethods();


        /// <summary>
        /// Unpaged: this returns every shopper of the company as an array.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetShopperListByCompanyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        Shopper[] GetShopperListByCompanyID(int CompanyId);

        #region "List Company UsersSearch"

        /// <summary>
        /// Returns the affected Company. The userId records who made the call.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeleteCompany", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        Company DeleteCompany(int CompanyID, int userId);

        /// <summary>
        /// A sibling of DeleteShopperUser that takes the same two keys. It returns the Shopper.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeActivatedShopper", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
        Shopper DeActivatedShopper(int ShopperID, int userId);

        /// <summary>
        /// A sibling of DeleteCompany that takes the same two keys. It returns the Company.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeActivatedCompany", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        Company DeActivatedCompany(int CompanyID, int userId);
        #endregion

        /// <summary>
        /// A contact is addressed by both its own id and the shopperID it belongs to.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetContactByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        Contact GetContactByID(int contactID, int shopperID);
    }
}
