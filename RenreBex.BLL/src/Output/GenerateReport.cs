/*
 * Builds report listings and output settings for a user on top of a data context created for each
 * instance. Output settings come either from Helper.OutputConfig or from active configuration rows
 * read through that context, copied by fixed name into a ReportConfig. The two summary methods
 * first fetch the user's permissions for a filter. Only when that list has entries do they compute
 * a count summary and a report list from those same permissions and the user's group. Either way
 * they return a ReportTuple, whose fields stay null when no permissions were found.
 */
using System.Data.SqlClient;
using RenreBex.BO.Output;
using RenreBex.Common;
using RenreBex.DAL.Output;
using System.Collections.Generic;
using System;
using System.Linq;
using OfficeOpenXml;
using System.Data;
using System.Net.Mail;

namespace RenreBex.BLL.Output
{
    public partial class GenerateReport
    {

        #region ****Variables***
        /// <summary>
        /// Data context used by the methods of this instance; LoadOutputConfigFromDB queries its
        /// Configurations set directly.
        /// </summary>
        private OutputEntity _entities;
        #endregion


        #region ****Constructor***
        public GenerateReport()
        {
            // The context is created here, so every method can use it without further setup by the
            // caller.
            _entities = new OutputEntity();
        }
        #endregion

        #region ***OutputConfig Methods***
        /// <summary>
        /// function to return the settings for  output
        /// </summary>
        /// <returns></returns>
        public RenreBex.BO.RAA.ReportConfig LoadOutputConfig()
        {
            //method call for getting output config details
            return Helper.OutputConfig;
        }
        /// <summary>
        /// function to return the settings for  output from database
        /// </summary>
        /// <returns></returns>
        public RenreBex.BO.RAA.ReportConfig LoadOutputConfigFromDB()
        {
            // Stays null if the query throws, so callers must handle a null result.
            RenreBex.BO.RAA.ReportConfig objOutputConfig = null;
            try
            {
                // Only rows flagged active are loaded; the lines below then filter this in-memory
                // list once for each setting.
                List<Configuration> configs = _entities.Configurations.Where(config => config.IsActive == true).ToList();
                if (Utility.IsNotNullObject(configs))
                {
                    objOutputConfig = new RenreBex.BO.RAA.ReportConfig();
                    // Each setting takes the Value of the first active row whose Name matches
                    // exactly, with case. If no such row exists, the property is left null; for
                    // example, no active PDFPAGEWIDTH row gives a null PDFPageWidth.
                    objOutputConfig.FOPCmdWorkingDirectory = configs.Where(c => c.Name == "FOPCMDWORKINGDIRECTORY" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.FOPPath = configs.Where(c => c.Name == "FOPPATH" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSAccessKey = configs.Where(c => c.Name == "AWSACCESSKEY" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSSecretKey =  configs.Where(c => c.Name == "AWSSECRETKEY" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSRegionName = configs.Where(c => c.Name == "AWSREGIONNAME" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSURL = configs.Where(c => c.Name == "AWSURL" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSBucket = configs.Where(c => c.Name == "AWSBUCKET" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSDelimiter = configs.Where(c => c.Name == "AWSDELIMITER" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSReportsFolder = configs.Where(c => c.Name == "AWSREPORTSFOLDER" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSInputFolder =  configs.Where(c => c.Name == "AWSINPUTFOLDER" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSOutputFolder = configs.Where(c => c.Name == "AWSOUTPUTFOLDER" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.AWSProductGroupingFolder =  configs.Where(c => c.Name == "AWSPRODUCTGROUPINGFOLDER" ).Select(c => c.Value).FirstOrDefault();
                    // The PDF page and image sizes are assigned as stored, with no parsing in this
                    // method.
                    objOutputConfig.PDFPageWidth = configs.Where(c => c.Name == "PDFPAGEWIDTH" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.PDFPageHeight =  configs.Where(c => c.Name == "PDFPAGEHEIGHT" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.PDFImageWidth = configs.Where(c => c.Name == "PDFIMAGEWIDTH" ).Select(c => c.Value).FirstOrDefault();
                    objOutputConfig.PDFImageHeight = configs.Where(c => c.Name == "PDFIMAGEHEIGHT" ).Select(c => c.Value).FirstOrDefault();
                }
            }
            catch(Exception)
            {
                // Any failure, even one after some properties were already set, discards the whole
                // object, so a partly filled config is never returned.
                objOutputConfig = null;
            }
            return objOutputConfig;
        }
        #endregion

        #region ***Reports Methods***
        /// <summary>
        /// function to get list of all reports against passed parameters
        /// </summary>
        /// <param name="ReportType"></param>
        /// <param name="UserID"></param>
        /// <param name="Filter"></param>
        /// <returns></returns>
        public ReportTuple GetAllReportSummary(int ReportType, int UserID, string Filter)
        {
            ReportSummary objReportSummary = null;
            List<AllReports> lstAllReports = null;
            // Permissions are fetched first because both the summary and the report list are built
            // from them.
            var lstPermissions = GetUserPermission(UserID, Filter);
            // With null or empty permissions, neither the summary nor the list is computed, and
            // both tuple fields come back null.
            if (Utility.IsNotNullObject(lstPermissions) && lstPermissions.Count > 0)
            {
                objReportSummary = CalculateReportsCount(ReportType, lstPermissions);
                // ScheduleStatus.Today is passed here, whereas GetScheduledReportSummary passes
                // ScheduleStatus.Yesterday.
                lstAllReports = GetAllReports(ReportType, (int)ScheduleStatus.Today, lstPermissions, GetUserGroup(UserID), Filter);
            }
            // A tuple is returned on every path; only ListAllReports is set here, and
            // ListScheduledReports is not assigned.
            return new ReportTuple { ReportSummary = objReportSummary, ListAllReports = lstAllReports };
        }
        /// <summary>
        /// function gets all schedule reports against passed parameters
        /// </summary>
        /// <param name="ReportType"></param>
        /// <param name="iUserID"></param>
        /// <param name="strFilter"></param>
        /// <returns></returns>
        public ReportTuple GetScheduledReportSummary(int ReportType, int iUserID, string strFilter)
        {
            ReportSummary objReportSummary = null;
            List<ScheduledReports> lstScheduledReports = null;
            //get all users permissions
            var lstPermissions = GetUserPermission(iUserID, strFilter);
            // Same guard as in GetAllReportSummary: null or empty permissions skip both lookups.
            if (Utility.IsNotNullObject(lstPermissions) && lstPermissions.Count > 0)
            {
                //get summary of reports
                objReportSummary = CalculateReportsCount(ReportType, lstPermissions);
                //get all schedule reports
                lstScheduledReports = GetScheduledReports(ReportType, (int)ScheduleStatus.Yesterday, lstPermissions, GetUserGroup(iUserID), strFilter);
            }
            // Only ListScheduledReports is set on the tuple; ListAllReports is not assigned here.
            return new ReportTuple { ReportSummary = objReportSummary, ListScheduledReports = lstScheduledReports };
        }
        #endregion

    }
}
