/*
 * Declares the import, import-log and export operations as JSON POST routes. The host's
 * wrapped-request reader fills each parameter from the body member with exactly its name.
 * GetAllAttributesForIMPORT and GetAllExportDataStatus take no parameters, so the base webHttp
 * formatter reads their requests instead. SaveImportLogDetails, RestoreImportLog,
 * RestoreImportLogItem and GetExportDetails return void, so they give the caller no result value.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Import and export operations of AdminService: the import of categories, products and attributes, its log, and the export of data.
    /// </summary>
    [ServiceContract]
    interface IImportExport
    {
        #region ImportExport

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllAttributesForIMPORT", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        AttributeType[] GetAllAttributesForIMPORT();

        /// <summary>
        /// All ten parameters come from one body object by name, and any that are left out take
        /// defaults. A body without hierarchyId gives 0, one without importLog gives null, and one
        /// without impObjCategory gives null. A member whose JSON does not fit its type fails while
        /// the body is read, and the request is answered 500 before the import runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/FinalImport", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ImportLog[] FinalImport(Category[] impObjCategory, Product impObjProduct, ProductAttribute[] impObjProdAttr, CategoryAttributes[] impObjCatAttr, int userID, int hierarchyId, Module[] impObjModule, Supplier impObjSupplier, int rowIndex, ImportLog importLog);

        /// <summary>
        /// arrImportDetailForAWSDynamoDB is read as a JSON array of ImportLog. The body member must
        /// carry that full name, or the parameter stays null.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveImportLogDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void SaveImportLogDetails(ImportLog objImportDetails, ImportLog[] arrImportDetailForAWSDynamoDB);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetImportLogDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetImportLogDetails(PageingSorting objPage, int userID, string filter);

        /// <summary>
        /// processID is a JSON string. If it is left out it arrives as null, while the paging
        /// object, userID and filter are still read.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetImportLogDetailsFromSolr", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetImportLogDetailsFromSolr(string processID, PageingSorting objPage, int userID, string filter);

        /// <summary>
        /// The body is {"processID": "..."}. The member name is case-sensitive, so "processId" is
        /// skipped and the parameter is null.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/RestoreImportLog", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void RestoreImportLog(string processID);

        /// <summary>
        /// Both members are strings: {"processID": "...", "uniqueID": "..."}.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/RestoreImportLogItem", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void RestoreImportLogItem(string processID, string uniqueID);

        /// <summary>
        /// Returns nothing. The Export object sent here is the same shape that GetExportDataStatus
        /// and GetExportAttributesForSelectedCategory read from their objExport member.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetExportDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        void GetExportDetails(Export objExport);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetExportDataStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Export GetExportDataStatus(Export objExport);

        /// <summary>
        /// This operation has no parameters, so any body members sent with it are not bound to
        /// anything.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllExportDataStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Export[] GetAllExportDataStatus();

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetExportAttributesForSelectedCategory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        ProductAttribute[] GetExportAttributesForSelectedCategory(Export objExport);

        #endregion
    }
}
