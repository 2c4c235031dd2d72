/*
 * Declares the product-search contract: search with a paging flag, autocomplete, brand filtering
 * and a URL lookup by product id. Each is a POST endpoint that reads named arguments from one
 * wrapped request and replies in JSON.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;
namespace RenreBex.Service.User
{
    [ServiceContract]
    interface IUserSolr
    {


        /// <summary>
        /// Used for Product search based on attribute names and values. 
        /// </summary>

        [OperationContract]
        [WebInvoke(UriTemplate = "/SearchSolrProductAttributeValues", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]

        CategoriesAndProducts SearchSolrProductAttributeValues(string productName, int ShopperId, bool IsPaging, PageingSorting objPageSort);

       

        /// <summary>
        /// Attribute order has no effect, so this operation is exposed just like those that list
        /// OperationContract first.
        /// </summary>
        [WebInvoke(UriTemplate = "/AutoCompleteSolrProductAttributeValues", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]

        [OperationContract]
        Product[] AutoCompleteSolrProductAttributeValues(string productName);

        /// <summary>
        /// Only the request is wrapped, so the returned string is sent as a bare JSON string
        /// literal.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetURL", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string GetURL(int productId);


        /// <summary>
        /// brandList travels as a single string member beside productName, ShopperId and
        /// objPageSort.
        /// </summary>
        [WebInvoke(UriTemplate = "/BrandFilters", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        CategoriesAndProducts BrandFilters(string productName, int ShopperId, PageingSorting objPageSort, string brandList);
    }
}
