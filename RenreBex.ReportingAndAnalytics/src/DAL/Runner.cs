/*
 * Handles report runs, their saved output versions and query permission checks through named
 * database commands. Each method opens a fresh DBManager for Application.RenreBex in a using
 * block, fills a Hashtable with "@"-named parameters, and returns a DataSet, an untyped scalar or
 * a bool built from the affected count. Run settings and report versions are separate records:
 * versions carry a run ID that links them back to a run. Both fields are overwritten on each call
 * and cleared by Dispose.
 */
using System;
using System.Collections;
using System.Data;

using RenreBex.Common;
using RenreBex.DL;
using RenreBex.BO.RAA;

namespace RenreBex.ReportingAndAnalytics.DAL
{
    public class Runner : IDisposable
    {
        /// <summary>
        /// Commands for the run records themselves.
        /// </summary>
        private const string LOADRUNNERSBYREPORTID = "RAA.LoadRunnersByReportId";
        private const string LOADRUNREPORT = "RAA.LoadRunReport";
        private const string SAVEREPORT = "RAA.SaveRunReport";
        private const string DELETEREPORT = "RAA.DeleteRunReport";

        /// <summary>
        /// Commands for the output versions stored under a run.
        /// </summary>
        private const string SAVEREPORTVERSION = "RAA.SaveReportVersion";
        private const string LOADREPORTVERSIONS = "RAA.LoadReportVersions";
        private const string DELETEREPORTVERSION = "RAA.DeleteReportVersion";

        /// <summary>
        /// The command GetQueryPermission sends its XML input to.
        /// </summary>
        private const string GETQUERYPERMISSION = "RAA.GetQueryPermission";

        private DBManager objManager;
        private Hashtable objTable;

        /// <summary>
        /// Lists the runs of one report; rid is the report ID, passed with the user and filter.
        /// </summary>
        public DataSet LoadRunners(long rid, int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@rid", rid);
                this.objTable.Add("@userID", userID);
                this.objTable.Add("@filter", filter);
                
                return this.objManager.ExecuteQuery(LOADRUNNERSBYREPORTID, this.objTable);
            }
        }

        public DataSet Load(long ID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@runID", ID);
                
                return this.objManager.ExecuteQuery(LOADRUNREPORT, this.objTable);
            }
        }

        /// <summary>
        /// Copies nineteen RunReportSetting properties and adds isInitOReport, isAddMyRep and
        /// userID, giving twenty-two parameters. The result is whatever scalar the command returns,
        /// untyped.
        /// </summary>
        public object Save(RunReportSetting objRunReportSetting, bool isInitOReport, bool isAddMyRep, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@ID", objRunReportSetting.ID);
                this.objTable.Add("@reportID", objRunReportSetting.ReportID);
                this.objTable.Add("@name", objRunReportSetting.Name);
                this.objTable.Add("@filter", objRunReportSetting.Filter);
                this.objTable.Add("@queries", objRunReportSetting.Queries);
                this.objTable.Add("@templateID", objRunReportSetting.TemplateId);
                this.objTable.Add("@imagePath", objRunReportSetting.ImagePath);
                // Schedule settings, with phase, date, time, day and month each passed as a
                // separate parameter.
                this.objTable.Add("@sPhase", objRunReportSetting.SPhase);
                this.objTable.Add("@sDate", objRunReportSetting.SDate);
                this.objTable.Add("@sTime", objRunReportSetting.STime);
                this.objTable.Add("@sDay", objRunReportSetting.SDay);
                this.objTable.Add("@sMonth", objRunReportSetting.SMonth);
                // Mail fields, where the property names MailFrom and similar map to the shorter
                // parameter names @mFrom and similar.
                this.objTable.Add("@mFrom", objRunReportSetting.MailFrom);
                this.objTable.Add("@mTo", objRunReportSetting.MailTo);
                this.objTable.Add("@mCC", objRunReportSetting.MailCC);
                this.objTable.Add("@mBCC", objRunReportSetting.MailBCC);
                this.objTable.Add("@mSubject", objRunReportSetting.MailSubject);
                this.objTable.Add("@mBody", objRunReportSetting.MailBody);
                this.objTable.Add("@isDefault", objRunReportSetting.IsDefault);
                this.objTable.Add("@isInitOReport", isInitOReport);
                this.objTable.Add("@isAddMyRep", isAddMyRep);
                this.objTable.Add("@userID", userID);

                return this.objManager.ExecuteScalar(SAVEREPORT, this.objTable);
            }
        }

        /// <summary>
        /// Deletes a run; true only if more than zero rows are reported affected.
        /// </summary>
        public bool Delete(long ID, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@ID", ID);
                this.objTable.Add("@userID", userID);
                            
                return (this.objManager.ExecuteNoQuery(DELETEREPORT, this.objTable) > 0);
            }
        }

        /// <summary>
        /// Stores one output version: the Excel and PDF values and a status, tied to a run through
        /// RunID. The scalar result is returned unconverted.
        /// </summary>
        public object SaveReportVersion(Report objReport, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@ID", objReport.ID);
                this.objTable.Add("@runID", objReport.RunID);
                this.objTable.Add("@excel", objReport.Excel);
                this.objTable.Add("@pdf", objReport.PDF);
                this.objTable.Add("@status", objReport.Status);
                this.objTable.Add("@userID", userID);

                return this.objManager.ExecuteScalar(SAVEREPORTVERSION, this.objTable);
            }
        }

        public DataSet LoadReportVersions(long runid, int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@runid", runid);
                this.objTable.Add("@userID", userID);
                this.objTable.Add("@filter", filter);

                return this.objManager.ExecuteQuery(LOADREPORTVERSIONS, this.objTable);
            }
        }

        /// <summary>
        /// Uses the same success rule as Delete: a count of 1 gives true, and 0 gives false.
        /// </summary>
        public bool DeleteReportVersion(long ID, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@ID", ID);
                this.objTable.Add("@userID", userID);

                return (this.objManager.ExecuteNoQuery(DELETEREPORTVERSION, this.objTable) > 0);
            }
        }

        /// <summary>
        /// The inputxml string is passed unchanged. The DataSet that comes back is the command's
        /// answer, and no permission decision is made in this method.
        /// </summary>
        public DataSet GetQueryPermission(string inputxml, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@inputxml", inputxml);
                this.objTable.Add("@userID", userID);                

                return this.objManager.ExecuteQuery(GETQUERYPERMISSION, this.objTable);
            }
        }

        /// <summary>
        /// Disposes the manager reference from the last call, if any, and nulls both fields.
        /// </summary>
        public void Dispose()
        {
            if (this.objManager != null) { this.objManager.Dispose(); this.objManager = null; }
            if (this.objTable != null) { this.objTable = null; }
        }
    }
}
