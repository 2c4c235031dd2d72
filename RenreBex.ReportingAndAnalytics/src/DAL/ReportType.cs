/*
 * Loads, saves, deletes and reorders report types for a user through named database commands. Each
 * method opens a new DBManager for Application.RenreBex in a using block, puts its arguments into
 * a Hashtable under "@" names, and returns the DataSet, scalar or success flag. The manager and
 * table are instance fields that each call overwrites and Dispose clears.
 */
using System;
using System.Collections;
using System.Data;

using RenreBex.Common;
using RenreBex.DL;

namespace RenreBex.ReportingAndAnalytics.DAL
{
    public class ReportType : IDisposable
    {
        private const string LOADREPORTTYPESBYUSER = "RAA.LoadReportTypesByUser";
        private const string SAVEREPORTTYPE = "RAA.SaveReportType";
        private const string DELETEREPORTTYPE = "RAA.DeleteReportType";
        /// <summary>
        /// The command behind UpdateSortOrder.
        /// </summary>
        private const string UPDATERTSORTORER = "RAA.UpdateRTSortOrder";
        private DBManager objManager;
        private Hashtable objTable;

        public DataSet LoadByUser(int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@userID", userID);
                this.objTable.Add("@filter", filter);

                return this.objManager.ExecuteQuery(LOADREPORTTYPESBYUSER, this.objTable);
            }
        }

        /// <summary>
        /// The caller's reportTypeId goes straight to the command, and the scalar result is
        /// returned as an untyped object for the caller to convert.
        /// </summary>
        public object Save(long reportTypeId, string reportTypeName, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@reportTypeId", reportTypeId);
                this.objTable.Add("@reportTypeName", reportTypeName);
                this.objTable.Add("@userID", userID);

                return this.objManager.ExecuteScalar(SAVEREPORTTYPE, this.objTable);
            }
        }

        /// <summary>
        /// Reports success only when the command's affected count is above zero.
        /// </summary>
        public bool Delete(long reportTypeID, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@reportTypeID", reportTypeID);
                this.objTable.Add("@userID", userID);
                
                return (this.objManager.ExecuteNoQuery(DELETEREPORTTYPE, this.objTable) > 0);
            }
        }

        /// <summary>
        /// The whole new order travels as one string, rtOrder, and its format is not parsed or
        /// checked here.
        /// </summary>
        public bool UpdateSortOrder(string rtOrder, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@rtOrder", rtOrder);
                this.objTable.Add("@userID", userID);
                
                // A count of 0 gives false, which also happens when the command changes no rows.
                return (this.objManager.ExecuteNoQuery(UPDATERTSORTORER, this.objTable) > 0);
            }
        }

        /// <summary>
        /// Disposes the last stored manager reference, if any, and clears both fields.
        /// </summary>
        public void Dispose()
        {
            if (this.objManager != null) { this.objManager.Dispose(); this.objManager = null; }
            if (this.objTable != null) { this.objTable = null; }
        }
    }
}
