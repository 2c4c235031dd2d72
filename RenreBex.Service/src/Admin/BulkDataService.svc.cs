using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO.Bulk;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Bulk data contract. The request body wraps a single Details object under the key objBulk.
    /// </summary>
    [ServiceContract]
    internal interface IBulk
    {
        /// <summary> 
        /// For Services to get Bulkdata Details
        /// </summary>
        /// <param name="objBulk"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetBulkData", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Details GetBulkData(Details objBulk);
    }
}
