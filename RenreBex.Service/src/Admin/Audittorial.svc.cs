/*
 * Declares one WCF web-HTTP operation. A POST to /GetAuditorialByTypeID returns Auditorial records
 * as JSON, and its wrapped body carries TypeID, AuditTypeID, Filter and IsAsc.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Because the request is wrapped, the members of the JSON body must carry exactly these
    /// parameter names.
    /// </summary>
    [ServiceContract]
    internal interface IAudittorial
    {
        /// <summary>
        /// GetAuditorialByTypeID()
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="AuditTypeID"></param>
        /// <param name="Filter"></param>
        /// <param name="IsAsc"></param>
        /// <returns></returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAuditorialByTypeID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Auditorial[] GetAuditorialByTypeID(int TypeID, int AuditTypeID, string Filter, bool IsAsc);
    }
}
