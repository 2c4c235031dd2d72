/*
 * Runs named database commands for report definitions: loading configuration, lists and single
 * reports, two kinds of search, saving and deleting. Each method creates its own DBManager for
 * Application.RenreBex inside a using block, builds a Hashtable of "@"-named parameters when it
 * has arguments, and returns the manager's result as it comes. Queries yield a DataSet, Save
 * yields the raw scalar, and Delete reduces the affected count to a bool. The manager and the
 * table are instance fields rewritten by each call and cleared by Dispose.
 */
using System;
using System.Collections;
using System.Data;

using RenreBex.Common;
using RenreBex.DL;
using RenreBex.BO.RAA;

namespace RenreBex.ReportingAndAnalytics.DAL
{
    public class Designer : IDisposable 
    {
        /// <summary>
        /// Names of the commands sent to DBManager. Each method is tied to exactly one of them.
        /// </summary>
        private const string LOADREPORTCONFIG = "RAA.LoadReportConfig";
        private const string LOADREPORTS = "RAA.LoadReports";
        private const string LOADREPORT = "RAA.LoadReport";
        private const string ADVANCEDSEARCH = "RAA.AdvancedSearch";
        private const string ADVANCEDERSEARCH = "RAA.AdvancedERSearch";
        private const string SAVEREPORT = "RAA.SaveReport";
        private const string DELETEREPORT = "RAA.DeleteReport";

        private DBManager objManager;
        private Hashtable objTable;

        /// <summary>
        /// Sends no parameters, so objTable is left as an earlier call on this instance set it.
        /// </summary>
        public DataSet LoadReportConfig()
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                return this.objManager.ExecuteQuery(LOADREPORTCONFIG);
            }
        }

        /// <summary>
        /// Passes the report type, the user and the filter string unchanged; any filtering by user
        /// happens in the named command, not here.
        /// </summary>
        public DataSet LoadReports(int reportTypeID, int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@reportTypeID", reportTypeID);
                this.objTable.Add("@userID", userID);                
                this.objTable.Add("@filter", filter); 
               
                return this.objManager.ExecuteQuery(LOADREPORTS, this.objTable);
            }
        }

        /// <summary>
        /// Takes the report ID as a long, matching Save and Delete in this class.
        /// </summary>
        public DataSet LoadReport(long reportID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@reportID", reportID);
                
                return this.objManager.ExecuteQuery(LOADREPORT, this.objTable);
            }
        }

        /// <summary>
        /// Free-text overload; it runs ADVANCEDSEARCH with the search string as its only parameter.
        /// </summary>
        public DataSet AdvancedSearch(string searchText)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@searchText", searchText);

                return this.objManager.ExecuteQuery(ADVANCEDSEARCH, this.objTable);
            }
        }

        /// <summary>
        /// This overload has the same name but runs a different command, ADVANCEDERSEARCH, keyed by
        /// an id and a dbtype string instead of search text.
        /// </summary>
        public DataSet AdvancedSearch(int id, string dbtype)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@id", id);
                this.objTable.Add("@dbtype", dbtype);

                return this.objManager.ExecuteQuery(ADVANCEDERSEARCH, this.objTable);
            }
        }

        public object Save(ReportSetting objReportSetting, bool isInitOReport, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@ID", objReportSetting.ID);
                this.objTable.Add("@typeID", objReportSetting.TypeId);
                this.objTable.Add("@name", objReportSetting.Name);
                this.objTable.Add("@dsFileName", objReportSetting.DSFileName);
                this.objTable.Add("@plugins", objReportSetting.Plugins);
                this.objTable.Add("@reportDesigner", objReportSetting.ReportDesigner);
                this.objTable.Add("@query", objReportSetting.Query);
                this.objTable.Add("@runqueries", objReportSetting.RunQueries);
                this.objTable.Add("@queryGenerator", objReportSetting.QueryGenerator);
                this.objTable.Add("@filter", objReportSetting.Filter);
                this.objTable.Add("@sortBy", objReportSetting.SortBy);
                this.objTable.Add("@tables", objReportSetting.Tables);
                this.objTable.Add("@analytics", objReportSetting.Analytics);
                this.objTable.Add("@templateID", objReportSetting.TemplateId);
                this.objTable.Add("@imagePath", objReportSetting.ImagePath);
                this.objTable.Add("@flowType", objReportSetting.FlowType);
                this.objTable.Add("@outputType", objReportSetting.OutputType);
                this.objTable.Add("@useDrill", objReportSetting.UseDrill);
                this.objTable.Add("@isInitOReport", isInitOReport);
                this.objTable.Add("@userID", userID);
                
                // Returns the scalar as a plain object without conversion. The caller has to cast
                // it and deal with whatever type or null comes back.
                return this.objManager.ExecuteScalar(SAVEREPORT, this.objTable);
            }
        }

        /// <summary>
        /// True only when ExecuteNoQuery reports more than zero rows; 0 gives false.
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
        /// Disposes the manager reference left by the last call, if there is one, then nulls both
        /// fields.
        /// </summary>
        public void Dispose()
        {
            if (this.objManager != null) { this.objManager.Dispose(); this.objManager = null; }
            if (this.objTable != null) { this.objTable = null; }
        }
    }
}
