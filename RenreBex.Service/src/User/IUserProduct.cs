/*
 * Declares the contract for cart, wish-list and product-attribute calls, each a POST endpoint that
 * reads its arguments as named members of one request object and answers in JSON.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;
namespace RenreBex.Service.User
{
    [ServiceContract]
    interface IUserProduct
    {
        /// <summary>
        /// Only the request is wrapped, so the reply is the Order array as a bare JSON array.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAddProducttoCartbyShopperId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Order[] SaveAddProducttoCartbyShopperId(Order objOrder);
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddToShopperWishList", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        WishList AddToShopperWishList(WishList objWishList);

        /// <summary>
        /// Both integers arrive as the productId and shopperId members of a single body object.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAttributesbyProductId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Product GetAttributesbyProductId(int productId, int shopperId);
    }
}
