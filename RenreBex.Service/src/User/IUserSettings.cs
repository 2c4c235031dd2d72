/*
 * Declares the contract for shopper and company details, saving and updating a shopper, and
 * reading or removing wish-list entries. Each operation is a POST endpoint that takes its
 * arguments as named members of one request object and returns bare JSON.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;
namespace RenreBex.Service.User
{
    [ServiceContract]
    interface IUserSettings
    {


        /// <summary>
        /// Parameter names are the body keys, so a client must send shopperid and userId spelled
        /// exactly so, beside filter and objPageSort.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetShopperAndCompanyDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetShopperAndCompanyDetails(int shopperid, int userId, string filter, PageingSorting objPageSort);

        /// <summary>
        /// Save shopper details
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveShopperDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Shopper SaveShopperDetails(Shopper objShopper);

        /// <summary>
        /// Update shopper details using shopper id
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateShopperDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Shopper UpdateShopperDetails(Shopper objShopper);

        /// <summary>
        /// This call reads shopperID with a capital ID, a different key from the shopperid that
        /// GetShopperAndCompanyDetails expects, so clients must match each spelling.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetWishListByShopperID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Shopper GetWishListByShopperID(int shopperID);


        /// <summary>
        /// Remove products from wish list
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/RemoveFromWishList", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Shopper RemoveFromWishList(int shopperID, int productID);

    }
}
