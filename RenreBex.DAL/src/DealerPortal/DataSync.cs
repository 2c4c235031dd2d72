/*
 * Runs sync and cleanup procedures against the Global connection, each taking a user id and a
 * filter string. It also has two methods that run raw command text, one of them on the SolrView
 * connection. Each method opens its own DBManager in a using block stored in objManager, and
 * procedure calls build a fresh Hashtable in objTable. As a result, the fields only ever hold
 * objects from the last call. Nothing in the class orders the calls; any sequence between the P21
 * procedures and the temporary-table cleanup is left to the caller.
 */
using RenreBex.Common;
using RenreBex.DL;
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace RenreBex.DAL.DealerPortal
{
    public class DataSync
    {
        #region Private members

        /// <summary>
        /// Manager for the current call; it keeps pointing at the disposed instance after each
        /// using block until Dispose clears it.
        /// </summary>
        private DBManager objManager;
        private Hashtable objTable;
        private const string SOLRTEMPORARYTABLEDELETED = "core.SolrTemporaryTableDeleted";
        private const string P21TOSYNCCORETABLE = "core.P21ToSyncCoreTable";
        private const string P21TOCOREACTIVEINACTIVEITEMS = "core.P21ToCoreActiveInactiveItems";
        private const string P21TODEALERWEBSITESCATEGORYITEMS = "core.P21ToDealerWebsitesCategoryItems";
        private const string P21CORETOCOREPRODUCTATTRVALUES = "core.P21CoretoCoreProductAttrValues";
      
        #endregion

        public DataSet SolrTemporaryTableDeleted(int userId,string filter)
        {
            using (this.objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                objTable = new Hashtable();
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return this.objManager.ExecuteQuery(SOLRTEMPORARYTABLEDELETED,objTable);
            }
        }

        /// <summary>
        /// Opens its manager on the SolrView connection, the only method in this class that does
        /// not use Global.
        /// </summary>
        public DataSet GetSolrXMlData(string query)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.SolrView))
            {
                Log.Instance.Write("Test");
                return this.objManager.ExecuteQuery("select * from core.users where createdon >'2016-07-05 03:11:46.617'",
                    System.Data.CommandType.Text);
            }
        }

        //Insert Solr xml data to core.solrTemporary View
        public DataSet InsertSolrXMlToCoreData( string query)
        {
            // Runs query as raw command text (CommandType.Text) on Global, with no parameter
            // table. The string the caller builds is exactly what executes.
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                return this.objManager.ExecuteQuery(query,
                    System.Data.CommandType.Text);
            }
        }

        public DataSet P21ToSyncCoreTable(int userId,string filter)
        {
            using (this.objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                objTable = new Hashtable();
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return this.objManager.ExecuteQuery(P21TOSYNCCORETABLE, objTable);
            }
        }
        public DataSet P21ToCoreActiveInactiveItems(int userId,string filter)
        {
            using (this.objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                objTable = new Hashtable();
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return this.objManager.ExecuteQuery(P21TOCOREACTIVEINACTIVEITEMS, objTable);
            }
        }
        public DataSet P21ToDealerWebsitesCategoryItems(int userId,string filter)
        {
            using (this.objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                objTable = new Hashtable();
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return this.objManager.ExecuteQuery(P21TODEALERWEBSITESCATEGORYITEMS, objTable);
            }
        }
        public DataSet P21CoretoCoreProductAttrValues(int userId, string filter)
        {
            using (this.objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                objTable = new Hashtable();
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return this.objManager.ExecuteQuery(P21CORETOCOREPRODUCTATTRVALUES, objTable);
            }
        }
        #region - Implement IDisposable -

        /// <summary>
        /// DataSync does not declare IDisposable, so a using statement cannot wrap it and this
        /// method must be called directly. A second call finds both fields null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.objManager != null)
            {
                this.objManager.Dispose();
                this.objManager = null;
            }

            if (this.objTable != null)
            {
                this.objTable = null;
            }
        }

        #endregion
    }
}
