/*
 * Fetches audit-trail rows by passing the type, audit type, filter and sort direction as a
 * parameter table to a DBManager query. Each call opens its own manager in a using block and
 * rebuilds the table, and Dispose releases whatever the fields still hold.
 */
using System;
using RenreBex.DL;
using System.Data;
using System.Collections;

namespace RenreBex.DAL
{
    /// <summary>
    /// Class can be used to get and save auditorial details.
    /// </summary>
    public class Audittorial : IDisposable
    {
        #region Constants

        private const string GETAUDITORIALBYTYPEID = "core.AuditTrails";

        #endregion

        #region Variables

        private DBManager objManager;

        private Hashtable objTable;

        #endregion

        #region Methods

        /// <summary>
        /// Method to get Auditorail details
        /// </summary>
        public DataSet GetAuditorialByTypeID(int TypeID, int AuditTypeID, string Filter, bool IsAsc)
        {
            DataSet objResult;
            // The using block disposes the manager when the query returns or throws, but the field
            // keeps the reference.
            using (objManager = new DBManager(Application.DAL))
            {
                // A fresh table per call matters because Hashtable.Add throws on a key that is
                // already present.
                objTable = new Hashtable();
                objTable.Add("@TypeID", TypeID);
                objTable.Add("AuditTypeID", AuditTypeID);
                objTable.Add("@Filter", Filter);
                objTable.Add("@IsAsc", IsAsc);
                objResult = objManager.ExecuteQuery(GETAUDITORIALBYTYPEID, objTable);
            }

            return objResult;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // The null checks let Dispose run more than once, or before any query, without error.
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            if (objTable != null)
            {
                objTable = null;
            }
        }

        #endregion
    }
}
