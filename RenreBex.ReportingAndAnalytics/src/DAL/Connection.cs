/*
 * Wraps named database commands for connection records and their providers. Each public method
 * opens a new DBManager for Application.RenreBex in a using block, fills a Hashtable with
 * "@"-prefixed parameter names and values, and passes the command name and table to it. Reads come
 * back as a DataSet from ExecuteQuery, while Create and Delete turn the ExecuteNoQuery count into
 * a bool. The manager and the table are both instance fields that every call overwrites, and
 * Dispose clears whatever the last call left there.
 */
using System;
using System.Collections;
using System.Data;

using RenreBex.Common;
using RenreBex.DL;
using RenreBex.BO.RAA;

namespace RenreBex.ReportingAndAnalytics.DAL
{
    public class Connection : IDisposable
    {
        private const string LOADALLCONNECTIONS = "RAA.LoadAllConnections";
        private const string LOADCONNECTION = "RAA.LoadConnection";
        private const string LOADDEFAULTS = "RAA.LoadDefaultConnections";

        private const string LOADALLPROVIDERS = "RAA.LoadAllProviders";

        private const string CREATECONNECTION = "RAA.CreateConnection";
        private const string DELETECONNECTION = "RAA.DeleteConnection";

        /// <summary>
        /// Every method reassigns this field, and the using block disposes that manager when the
        /// method returns. The field still holds the reference until Dispose sets it to null.
        /// </summary>
        private DBManager objManager;
        /// <summary>
        /// Holds the parameter table of the latest call; each method that takes arguments builds a
        /// fresh one. Keys are the parameter names written with their leading @.
        /// </summary>
        private Hashtable objTable;

        /// <summary>
        /// The ids string is passed unchanged as one parameter, and nothing here splits or checks
        /// it. A null ids or filter goes into the table as a null value, which Hashtable accepts.
        /// </summary>
        public DataSet LoadAll(string ids, int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@ids", ids);
                this.objTable.Add("@userID", userID);
                this.objTable.Add("@filter", filter);

                return this.objManager.ExecuteQuery(LOADALLCONNECTIONS, this.objTable);
            }
        }

        public DataSet Load(int id, int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@id", id);
                this.objTable.Add("@userID", userID);
                this.objTable.Add("@filter", filter);
                
                return this.objManager.ExecuteQuery(LOADCONNECTION, this.objTable);
            }
        }

        public DataSet LoadDefaults(int userID, string filter)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@userID", userID);
                this.objTable.Add("@filter", filter);

                return this.objManager.ExecuteQuery(LOADDEFAULTS, this.objTable);
            }
        }

        /// <summary>
        /// Sends no parameter table, so objTable stays as the previous call on this instance set
        /// it.
        /// </summary>
        public DataSet LoadAllProviders()
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {                
                return this.objManager.ExecuteQuery(LOADALLPROVIDERS);
            }
        }

        public bool Create(DSConnector objDSConnector, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@id", objDSConnector.ID);
                this.objTable.Add("@pluginName", objDSConnector.PluginName);
                this.objTable.Add("@name", objDSConnector.Name);
                this.objTable.Add("@providerId", objDSConnector.ProviderID);
                this.objTable.Add("@server", objDSConnector.Server);
                this.objTable.Add("@port", objDSConnector.Port);
                this.objTable.Add("@isWindowsAuth", objDSConnector.IsWindowsAuth);
                this.objTable.Add("@userName", objDSConnector.UserName);
                this.objTable.Add("@password", objDSConnector.Password);
                this.objTable.Add("@database", objDSConnector.Database);
                this.objTable.Add("@accessKey", objDSConnector.AccessKey);
                this.objTable.Add("@securityKey", objDSConnector.SecurityKey);
                this.objTable.Add("@userID", userID);

                // Returns true only when the reported count is above zero: 1 gives true, while 0
                // or a negative count such as -1 gives false.
                return (this.objManager.ExecuteNoQuery(CREATECONNECTION, this.objTable) > 0);
            }
        }

        public bool Delete(int id, int userID)
        {
            using (this.objManager = new DBManager(Application.RenreBex))
            {
                this.objTable = new Hashtable();
                this.objTable.Add("@id", id);
                this.objTable.Add("@userID", userID);

                // Uses the same rule as Create, so the result is true only if the command reports
                // at least one affected row.
                return (this.objManager.ExecuteNoQuery(DELETECONNECTION, this.objTable) > 0);
            }
        }

        /// <summary>
        /// Works even if no method has run, since both fields are still null then. After a call, it
        /// disposes the manager reference the last method stored and drops the table.
        /// </summary>
        public void Dispose()
        {
            if (this.objManager != null) { this.objManager.Dispose(); this.objManager = null; }
            if (this.objTable != null) { this.objTable = null; }
        }
    }
}
