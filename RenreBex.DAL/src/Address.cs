/*
 * Reads country and state master data through the stored procedures named in the constants. Each
 * call opens its own web-application DBManager inside a using block and passes parameters as a
 * Hashtable keyed by parameter name. The list methods return the DataSet from ExecuteQuery, while
 * the name lookups convert the ExecuteScalar result with Utility.ToString. No query result is kept
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Collections;
using System.Data;
using RenreBex.DL;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.DAL
{
    public class Address : IDisposable
    {
        #region Private Members
        private DBManager objManager;
        private DapperManager objDapManager;
        Hashtable objTable;
        #endregion

        #region Private Constants
        /// <summary>
        /// Each constant names the stored procedure passed to the DBManager execute call of one
        /// public method.
        /// </summary>
        private const string GETCOUNTRYLIST = "masters.GetCountryList";
        private const string GETSTATELIST = "masters.GetStateByCountry";
        private const string GETCOUNTRYBYUID = "masters.GetCountryByID";
        private const string GETSTATEBYID = "masters.GetStateNameByID";
        #endregion

        #region Public Methods

        public DataSet GetCountryList()
        {
            DataSet objDataSet = null;
            using (objManager = new DBManager(Application.Web))
            {
                Hashtable objHashtable = new Hashtable();
                objDataSet = objManager.ExecuteQuery(GETCOUNTRYLIST);
            }
            return objDataSet;
        }

        public DataSet GetStateByCountryID(int stateID)
        {
            DataSet objDataSet = null;
            using (objManager = new DBManager(Application.Web))
            {
                Hashtable objTable = new Hashtable();
                objTable.Add("@CountryID", stateID);
                objDataSet = objManager.ExecuteQuery(GETSTATELIST, objTable);
            }

            return objDataSet;
        }

        public string GetCountryNameByID(int CountryID)
        {
            string result;
            using (objManager = new DBManager(Application.Web))
            {
                Hashtable objTable = new Hashtable();
                objTable.Add("@CountryID", CountryID);
                // The scalar is converted to the returned string while the manager is still open,
                // before the using block disposes it.
                object returnValue = objManager.ExecuteScalar(GETCOUNTRYBYUID, objTable);
                result = Utility.ToString(returnValue);
            }
            return result;
        }

        public string GetStateNameByID(int stateID)
        {
            string result;
            using (objManager = new DBManager(Application.Web))
            {
                Hashtable objTable = new Hashtable();
                objTable.Add("@StateID", stateID);
                object returnValue = objManager.ExecuteScalar(GETSTATEBYID, objTable);
                result = Utility.ToString(returnValue);
            }
            return result;
        }
        #endregion

        #region Implement IDisposable
        /// <summary>
        /// Disposes whichever manager the query methods last assigned to objManager, then clears
        /// both fields.
        /// </summary>
        public void Dispose()
        {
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
