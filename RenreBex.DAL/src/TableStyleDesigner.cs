/*
 * Provides database access for table styles: paged listing, loading one style's settings, saving
 * from XML, deleting, and switching a style active or inactive. Every method creates a DBManager
 * for Application.Core in a using block, stores a new parameter Hashtable in objTable and returns
 * the DataSet from ExecuteQuery for one command constant. Unlike LayoutDesigner and Help, the
 * class has no Dispose method, so its fields keep the last manager and table after each call.
 */
using System;
using System.Data;
using System.Collections;
using RenreBex.BO;
using RenreBex.DL;

namespace RenreBex.DAL
{
    public class TableStyleDesigner
    {
        private DBManager objManager;
        private Hashtable objTable;

        private const string GETALLTABLESTYLES = "core.GetAllTableStyles";
        private const string SAVEANDUPDATETABLESTYLES = "core.SaveAndUpdateTableStyles";
        private const string DELETESTYLE = "core.DeleteStyle";
        private const string GETTABLESTYLESETTINGS = "core.GetTableStyleSettings";
        private const string UPDATESTYLEISACTIVESTATUS = "core.UpdateStyleIsActiveStatus";

        /// <summary>
        /// Paging comes from objPage's Index, RecordPerPage, OrderBy and Direction, followed by the
        /// user and the filter. A null objPage throws NullReferenceException at the first Add,
        /// before ExecuteQuery runs.
        /// </summary>
        public DataSet GetAllTableStyles(PageingSorting objPage, int userID, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@PageIndex ", objPage.Index);
                objTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objTable.Add("@OrderByCol", objPage.OrderBy);
                objTable.Add("@IsAsc ", objPage.Direction);
                objTable.Add("@UserID", userID);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLTABLESTYLES, objTable);
            }
        }
        public DataSet GetTableStyleSettings(int id, int userid,string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@Id", id);
                objTable.Add("@UserID", userid);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETTABLESTYLESETTINGS, objTable);
            }
        }
        public DataSet SaveAndUpdateTableStyles(string Xml, int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@StyleXML", Xml);
                objTable.Add("@UserID", userid);
                return objManager.ExecuteQuery(SAVEANDUPDATETABLESTYLES, objTable);
            }
        }

        public DataSet DeleteStyle(int styleId, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@styleId", styleId);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETESTYLE, objTable);
            }
        }


        public DataSet UpdateStyleStatus(int StyleId, bool IsActive, int UserId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@StyleId", StyleId);
                objTable.Add("@Status", IsActive);
                objTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(UPDATESTYLEISACTIVESTATUS, objTable);
            }
        }
    }
}
