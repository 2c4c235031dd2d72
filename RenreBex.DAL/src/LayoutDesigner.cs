/*
 * Gives the layout designer its database access: loading a layout and attribute lists, paging
 * through layouts, saving and deleting layouts, and saving, reading and deleting super and merge
 * columns. Each method opens a DBManager for Application.Core in a using block, fills a Hashtable
 * of named parameters and returns the DataSet from ExecuteQuery for one command constant. Save
 * methods take a single XML string plus a user id, so the shape of what is saved is set by whoever
 * builds that string. The class implements IDisposable and clears its fields in Dispose.
 */
using System;
using System.Data;
using System.Collections;
using RenreBex.BO;
using RenreBex.DL;

namespace RenreBex.DAL
{
    public class LayoutDesigner : IDisposable
    {
        private DBManager objManager;
        private Hashtable objTable;

        /// <summary>
        /// Command names for ExecuteQuery. SaveLayoutStyles uses SAVEANDUPDATELAYOUTS, so the
        /// method name and the constant name differ.
        /// </summary>
        private const string LOADLAYOUT = "core.LoadLayout";
        private const string LOADALLATTRIBUTES = "core.LoadAllAttributes";
        private const string GETALLTABLELAYOUTS = "core.GetAllTableLayouts";
        private const string DELETELAYOUT = "core.DeleteLayout";
        private const string SAVEANDUPDATELAYOUTS = "core.SaveAndUpdateLayouts";

        private const string SAVESUPERCOLUMN = "core.SaveSuperColumn";
        private const string GETSUPERCOLUMNBYLAYOUTID = "core.GetSuperColumnByLayoutID";

        private const string SAVEMERGECOLUMN = "core.SaveMergeColumn";
        private const string GETMERGECOLUMNBYLAYOUTID = "core.GetMergeColumnByLayoutID";


        private const string DELETESUPERCOLUMN = "core.DeleteSuperColumnByLayoutID";



        /// <summary>
        /// LoadLayout and LoadAllAttributes keep the Hashtable in a local variable instead of the
        /// objTable field. These two calls therefore leave objTable as the previous method set it.
        /// </summary>
        public DataSet LoadLayout(int id)
        {
            using (objManager = new DBManager(Application.Core))
            {
                Hashtable objHashTable = new Hashtable();
                objHashTable.Add("@id", id);
                return objManager.ExecuteQuery(LOADLAYOUT, objHashTable);
            }
        }

        public DataSet LoadAllAttributes(bool isCategory)
        {
            using (objManager = new DBManager(Application.Core))
            {
                Hashtable objHashTable = new Hashtable();
                objHashTable.Add("@isCategory", isCategory);
                return objManager.ExecuteQuery(LOADALLATTRIBUTES, objHashTable);
            }
        }

        /// <summary>
        /// Paging and sorting come from objPage: Index, RecordPerPage, OrderBy and Direction are
        /// copied into four parameters, followed by the user, the filter and the isCategory flag.
        /// Here isCategory is an int, while LoadAllAttributes takes a bool. A null objPage throws
        /// NullReferenceException at the first Add, before ExecuteQuery runs.
        /// </summary>
        public DataSet GetAllTableLayouts(PageingSorting objPage, int userID, string filter, int isCategory)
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
                objTable.Add("@isCategory", isCategory);
                return objManager.ExecuteQuery(GETALLTABLELAYOUTS, objTable);
            }
        }

        /// <summary>
        /// Deletes by layout id and sends the acting user id as a second parameter. The result
        /// comes back as a DataSet like every other call.
        /// </summary>
        public DataSet DeleteLayout(int layoutId, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@LayoutId", layoutId);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETELAYOUT, objTable);
            }
        }

        public DataSet SaveLayoutStyles(string Xml, int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@XML", Xml);
                objTable.Add("@UserID", userid);
                return objManager.ExecuteQuery(SAVEANDUPDATELAYOUTS, objTable);
            }
        }


        public DataSet SaveSuperColumn(string objxml, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@XML", objxml);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVESUPERCOLUMN, objTable);
            }
        }


        /// <summary>
        /// GetSuperColumnByLayoutID and GetMergeColumnByLayoutID take only the layout id, with no
        /// user id, unlike the save and delete calls.
        /// </summary>
        public DataSet GetSuperColumnByLayoutID(int LayoutID)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@LayoutID", LayoutID);
                return objManager.ExecuteQuery(GETSUPERCOLUMNBYLAYOUTID, objTable);
            }
        }


        public DataSet SaveMergeColumn(string objxml, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@XML", objxml);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEMERGECOLUMN, objTable);
            }
        }


        public DataSet GetMergeColumnByLayoutID(int LayoutID)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@LayoutID", LayoutID);
                return objManager.ExecuteQuery(GETMERGECOLUMNBYLAYOUTID, objTable);
            }
        }


        /// <summary>
        /// Needs the super column id, its layout id and the user id as three separate parameters.
        /// </summary>
        public DataSet DeleteSuperColumn(int SuperColumnId, int LayoutID, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@SuperColumnId", SuperColumnId);
                objTable.Add("@LayoutId", LayoutID);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETESUPERCOLUMN, objTable);
            }
        }


        /// <summary>
        /// Disposes the manager left in objManager by the last call and nulls both fields.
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
    }
}
