/*
 * Declares a WCF service contract for managing post types and posts, with each operation exposed
 * as an HTTP POST endpoint that returns JSON. Listing operations take paging and sorting input, a
 * user id and a filter, and return a CustomGrid. Single-record operations return the affected
 * PostType or Post. An implementing class supplies the behaviour, while these attributes fix each
 * operation's URI, verb and message shape.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    [ServiceContract]
    interface IPostType
    {
        /// <summary>
        /// With WrappedRequest, the JSON body must be an object whose keys match the parameter
        /// names exactly, for example {"objPage":{…},"userId":5,"filter":"news"}. The response is
        /// sent as the bare CustomGrid.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllPostType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllPostType(PageingSorting objPage, int userId, string filter);
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeletePostType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        PostType DeletePostType(int PostID);
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetPostTypeByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        PostType GetPostTypeByID(int postID, int userId);
        /// <summary>
        /// Wrapped style also wraps the reply, so clients read the PostType from a
        /// PostTypeIsActiveStatusResult property. Switching BodyStyle would change the response
        /// shape that callers parse.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/PostTypeIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        PostType PostTypeIsActiveStatus(int PostId, int userId, bool IsActive);
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdatePostType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        PostType SaveAndUpdatePostType(PostType objPostType, int userId);


        /// <summary>
        /// typeId and postTypeId travel as two more keys in the same body as the paging and filter
        /// values.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllPost", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllPost(PageingSorting objPage, int userId, string filter, int typeId,int postTypeId);
        /// <summary>
        /// A Post and its PostType arrive together in one body under the keys objPost and
        /// objPosttype, alongside UserID. Renaming any parameter changes the expected key.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveandUpdatePost", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Post SaveandUpdatePost(BO.CMS.Post objPost, PostType objPosttype,int UserID);
        [OperationContract]
        [WebInvoke(UriTemplate = "/PostIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        BO.CMS.Post PostIsActiveStatus(int PostId, int userId, bool IsActive);
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeletePost", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Post DeletePost(int PostID);
        /// <summary>
        /// This operation takes no parameters but is still POST. Because of Wrapped style, its
        /// array comes back inside a GetAllPostTypeForDDLResult property.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllPostTypeForDDL", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        PostType[] GetAllPostTypeForDDL();
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetPostByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Post GetPostByID(int postID, int userId);
        /// <summary>
        /// Receives a whole CustomGrid under the key objsort and returns a single Post.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/PostSortorder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Post PostSortorder(CustomGrid objsort);
    }
}
