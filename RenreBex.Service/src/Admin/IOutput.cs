/*
 * Declares the WCF web contract for report output. It covers loading configuration, report
 * summaries and lists, lookups of product groups, discount groups, suppliers and the category
 * hierarchy, saving and deleting reports and templates, and maintaining report types. Every
 * operation is an HTTP POST that returns JSON with the WrappedRequest body style, so parameters
 * are read as members of one JSON object and results are sent bare. List and IEnumerable results
 * reach the client as JSON arrays. Report and template ids are long while user ids are int, and
 * parameter casing varies between operations, for example UserID against userId.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// The interface has no access modifier, so it is internal to its assembly.
    /// </summary>
    [ServiceContract]
    interface IOutput
    {
        /// <summary>
        /// Takes no parameters yet is still a POST; the ReportConfig it returns is the response
        /// body itself.
        /// </summary>
        [WebInvoke(UriTemplate = "/LoadOutputConfig", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.RAA.ReportConfig LoadOutputConfig();

        /// <summary>
        /// The parameters are ReportType, UserID and Filter with capital initials, so the JSON body
        /// must use those exact member names.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllReportSummary", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Output.ReportTuple GetAllReportSummary(int ReportType, int UserID, string Filter);

        [WebInvoke(UriTemplate = "/GetScheduledReportSummary", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Output.ReportTuple GetScheduledReportSummary(int ReportType, int UserID, string Filter);

        /// <summary>
        /// ReportID is a long; a JavaScript client that reads JSON numbers as doubles keeps exact
        /// integers only up to 2^53.
        /// </summary>
        [WebInvoke(UriTemplate = "/LoadReport", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Output.ReportTuple LoadReport(long ReportID, int userID, string filter);

        /// <summary>
        /// ReportType and type are separate int members that are both required here, whereas
        /// GetReportsForDashboard below takes only type.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllReports", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.AllReports> GetAllReports(int ReportType, int type, int UserID, string Filter);

        [WebInvoke(UriTemplate = "/GetScheduledReports", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.ScheduledReports> GetScheduledReports(int ReportType, int type, int UserID, string Filter);

        [WebInvoke(UriTemplate = "/GetReportsForDashboard", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.AllReports> GetReportsForDashboard(int type, int UserID, string Filter);

        /// <summary>
        /// Each of these three lookups takes one string and returns CompanyDetails items, the same
        /// shape that LoadHierarchy and LoadReportTypesByUser also return.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllProductGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.CompanyDetails> GetAllProductGroup(string prodgrp);

        [WebInvoke(UriTemplate = "/GetAllDiscountGroup", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.CompanyDetails> GetAllDiscountGroup(string disgrp);

        [WebInvoke(UriTemplate = "/GetAllSupplier", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.CompanyDetails> GetAllSupplier(string supname);

        [WebInvoke(UriTemplate = "/LoadHierarchy", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.CompanyDetails> LoadHierarchy(int catalogId, int userId,string filter);

        /// <summary>
        /// SelectedCategoryIds arrives as one string rather than an array, so the client packs any
        /// set of ids into text; isLoadAll is a separate flag.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetActiveCategoryTree", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        IEnumerable<BO.Output.CategoryTree> GetActiveCategoryTree(int ModuleID, int hierarchyId, int CategoryId, int userId, string filter, string SelectedCategoryIds, bool isLoadAll);

        /// <summary>
        /// Returns a long, the same type as the report ids taken by LoadReport and
        /// HasRightstoEditReport.
        /// </summary>
        [WebInvoke(UriTemplate = "/ValidateAndSaveReport", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        long ValidateAndSaveReport(BO.Output.ReportSetting ReportData, int userId);

        /// <summary>
        /// Takes the same ReportSetting input as ValidateAndSaveReport, plus moduleId and filter,
        /// but returns a string rather than a long.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveAndGenerateReport", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        string SaveAndGenerateReport(BO.Output.ReportSetting ReportData,int moduleId, int userId, string filter);

        /// <summary>
        /// Reports and AllReports are both strings, so sets of reports are passed as text, not as
        /// JSON arrays.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeleteReport", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        bool DeleteReport(string Reports,string AllReports,int UserID);

        /// <summary>
        /// All ten parameters are read by name from the JSON object, so every member name, such as
        /// iPG or txtIF, must match exactly.
        /// </summary>
        [WebInvoke(UriTemplate = "/LoadProductGroupingValues", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.CompanyDetails> LoadProductGroupingValues(string grpby, string selCat, string txtIF, string txtIT, int iPG, int iSDG, int iSup, int iPC, int userId, string filter);

        /// <summary>
        /// IsNew is sent as its own flag beside TemplateID, so the caller states whether the
        /// template is new in the same call that saves it.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveTemplate", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        long SaveTemplate(long TemplateID, string name, string description, string LayoutSelection, string InsertSelection, string IndexAttr, bool IsNew, int userId);

        [WebInvoke(UriTemplate = "/DeleteTemplate", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        bool DeleteTemplate(long tID, int userId);

        [WebInvoke(UriTemplate = "/GetAllTemplates", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.TemplateSetting> GetAllTemplates();

        [WebInvoke(UriTemplate = "/OpenMyTemplate", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.Output.ReportTuple OpenMyTemplate(long TemplateID);

        [WebInvoke(UriTemplate = "/GetAllCategoryAttributes", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<string> GetAllCategoryAttributes();

        /// <summary>
        /// The id filters are int?, so a client may send null for any of them, userId included;
        /// lstCategories, IRFrom and IRTo are plain strings.
        /// </summary>
        [WebInvoke(UriTemplate = "/LoadRightSection", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.ProductGrouping> LoadRightSection(string grouping, int hierarchyId, string lstCategories, string IRFrom, string IRTo, int? productGrpId, int? discountGrpId,int? supplierId,int? productClass, int? userId, string filter);

        [WebInvoke(UriTemplate = "/GetMaxCatagoryLevel", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        int GetMaxCatagoryLevel();

        [WebInvoke(UriTemplate = "/HasRightstoEditReport", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        bool HasRightstoEditReport(long reportId,int UserID, string Filter);

        /// <summary>
        /// reportsId is a long and UserID an int; the bool result is the whole response body.
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdateReportCompletion", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        bool UpdateReportCompletion(long reportsId, int UserID);

        /// <summary>
        /// Takes the same moduleId, userId and filter trio as SaveAndGenerateReport and, like it,
        /// returns a string.
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdatePDFData", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        string UpdatePDFData(long reportId, int moduleId, int userId, string filter);

        [WebInvoke(UriTemplate = "/LoadReportTypesByUser", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        List<BO.Output.CompanyDetails> LoadReportTypesByUser(int UserId, string filter);

        [WebInvoke(UriTemplate = "/DeleteReportType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        bool DeleteReportType(long ReportTypeId, int UserId);

        /// <summary>
        /// Takes a long ReportTypeId and returns a long, the same key type that DeleteReportType
        /// accepts.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveReportType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        long SaveReportType(long ReportTypeId, string ReportTypeName, int UserId);

        /// <summary>
        /// RTOrder is a single string, so the whole ordering of report types is sent as text in one
        /// call.
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdateRTSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        bool UpdateRTSortOrder(string RTOrder, int UserId);
    }
}
