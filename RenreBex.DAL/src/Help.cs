/*
 * Runs three help-related queries and returns each result as a DataSet. Each method builds a fresh
 * Hashtable of named parameters in the objectTable field, creates a DBManager for Application.Core
 * inside a using block and calls ExecuteQuery with one command constant. Dispose releases whatever
 * manager the field still holds and drops the table reference, so a caller can place an instance
 * in a using block.
 */
using System;
using System.Collections;
using RenreBex.DL;
using System.Data;

namespace RenreBex.DAL
{
    public class Help : IDisposable
    {
        private DBManager objManager;
        private Hashtable objectTable;

        private const string GETHELPSUPPORTMENUBYSEARCH = "help.GetHelpSupportMenubySearch";
        private const string GETTOURCONTENTBYTOURID = "help.GetTourContentByTourId";
        private const string REMOVETOURFORSHOPPERBYGUID = "help.RemoveTourForShopperByGUID";

        public DataSet GetHelpSupportMenubySearch(string name, int userId,string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuName", name);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETHELPSUPPORTMENUBYSEARCH, objectTable);
            }
        }

        /// <summary>
        /// All five arguments go in as named parameters. The string filter and guid are passed as
        /// given, nulls included, since Hashtable accepts null values.
        /// </summary>
        public DataSet GetTourContentByTourId(int tourId, int userId, string filter,string guid,int stepId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@TourId", tourId);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@guid", guid);
                objectTable.Add("@stepid", stepId);
                return objManager.ExecuteQuery(GETTOURCONTENTBYTOURID, objectTable);
            }
        }

        public DataSet RemoveTourForShopperByGUID(string GUID)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@GUID", GUID);
                return objManager.ExecuteQuery(REMOVETOURFORSHOPPERBYGUID, objectTable);
            }
        }

        /// <summary>
        /// Nulls both fields after releasing them, so a second call finds nothing to dispose.
        /// </summary>
        public void Dispose()
        {
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            if (objectTable != null)
            {
                objectTable = null;
            }
        }
    }
}
