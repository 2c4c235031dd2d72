/*
 * Wraps core-schema stored procedures for hierarchies: listing, detail lookup, add or update, the
 * auditorial list, copying, deletion and status changes. Each method opens a new DBManager from
 * Application.DataBaseManagerCMS in a using block, assigns it and a fresh @-named Hashtable to the
 * shared fields, runs one procedure and returns the result. The query methods return the DataSet
 * from ExecuteQuery. The two status-saving methods return the ExecuteScalar value as a string.
 * Four procedure-name constants are public, so other classes can refer to those names.
 */
using System;
using System.Collections;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DL;

namespace RenreBex.DAL
{
    public class Hierarchy : IDisposable
    {
        #region Variables
        /// <summary>
        /// Reassigned by every method's using statement. Between calls it references the last
        /// manager, which that call's using block has already disposed.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Replaced by a new Hashtable on each call, so Hashtable.Add never sees a duplicate key
        /// left over from an earlier call.
        /// </summary>
        Hashtable objTable;
        #endregion

        #region Constants
        /// <summary>
        /// The public names can be read by other classes. The private ones below are used only
        /// inside this class.
        /// </summary>
        public const string GETALLHIERARCHY = "core.GetAllHierarchy";
        public const string GETHIERARCHYINFOBYID = "core.GetHierarchyInformationByID";
        public const string GETALLHIERARCHYAUDITORIAL = "core.GetAllHierarchyAuditorial";
        private const string COPYHIERARCHYTOANOTHERHIERARCHY = "core.CopyHierarchyToAnotherHierarchy";
        public const string ADDUPDATEHIERARCHY = "core.AddUpdatehierarchy";
        private const string DELETEHIERARCHY = "core.DeleteHierarchy";
        private const string UPDATEHIERARCHYISACTIVESTATUSBYID = "core.UpdateHierarchyIsActiveStatusbyId";
        private const string SAVEANDUPDATEHIERARCHYSTATUS = "core.SaveandUpdateHierarchyStatus";
        private const string SAVEANDUPDATEHIERARCHYSTATUSBYID = "core.SaveandUpdateHierarchyStatusbyID";
        #endregion

        public DataSet GetAllHierarchy(PageingSorting objPage,int userID, string filter)
        {
            DataSet dtstHierarchyList;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@PageIndex ", objPage.Index);
                objTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objTable.Add("@OrderByCol", objPage.OrderBy);
                objTable.Add("@IsAsc ", objPage.Direction);
                objTable.Add("@UserID", userID);
                objTable.Add("@Filter", filter);
                dtstHierarchyList = objManager.ExecuteQuery(GETALLHIERARCHY, objTable);
            }
            return dtstHierarchyList;
        }

        public DataSet GetHierarchyInformationbyId(int id,int userId)
        {
            DataSet dtstHierarchyById;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@HierarchyId", id);
                objTable.Add("@userId", userId);
                dtstHierarchyById = objManager.ExecuteQuery(GETHIERARCHYINFOBYID, objTable);
            }
            return dtstHierarchyById;
        }

        /// <summary>
        /// Sends the caller-built hierarchy string and catalog string, with the user id, in one
        /// procedure call, so both are handled by the same execution.
        /// </summary>
        public DataSet AddUpdatehierarchy(string objHierxml, string objCataxml, int userid)
        {
            DataSet dtstHierarchyDetails;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@HierarchyDetails", objHierxml);
                objTable.Add("@CatalogDetails", objCataxml);
                objTable.Add("@userId", userid);
                dtstHierarchyDetails = objManager.ExecuteQuery(ADDUPDATEHIERARCHY, objTable);
            }
            return dtstHierarchyDetails;
        }

        public DataSet GetAllHierarchyAuditorial(int hierarchyid,int userId,string filter,PageingSorting objsort)
        {
            DataSet dtstHierarchyAuditorial;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@hierarchyid", hierarchyid);
                objTable.Add("@userId", userId);
                objTable.Add("@filter", filter);
                objTable.Add("@index", objsort.Index);
                objTable.Add("@recordperpage", objsort.RecordPerPage);
                objTable.Add("@orderby", objsort.OrderBy);
                objTable.Add("@direction", objsort.Direction);
                dtstHierarchyAuditorial = objManager.ExecuteQuery(GETALLHIERARCHYAUDITORIAL, objTable);
            }
            return dtstHierarchyAuditorial;
        }

        public DataSet CopyHierarchy(RenreBex.BO.Hierarchy objHier, string objxml)
        {
            DataSet dtstCopyResult;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@Catalog", objxml);
                objTable.Add("@HierarchyID", objHier.ID);
                objTable.Add("@UserId", objHier.CreatedBy);
                dtstCopyResult = objManager.ExecuteQuery(COPYHIERARCHYTOANOTHERHIERARCHY, objTable);
            }
            return dtstCopyResult;
        }

        public DataSet DeleteHierarchy(int HierarchyId, int userId)
        {
            DataSet dtstDeleteHierarchy;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@HierarchyId", HierarchyId);
                objTable.Add("@UserId", userId);
                dtstDeleteHierarchy = objManager.ExecuteQuery(DELETEHIERARCHY, objTable);
            }
            return dtstDeleteHierarchy;
        }

        public DataSet UpdateHierarchyIsActiveStatus(int HierarchyId, bool IsActive, int UserId)
        {
            DataSet dtstHierarchyisactive;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@HierarchyId", HierarchyId);
                objTable.Add("@AStatus", IsActive);
                objTable.Add("@UserId", UserId);
                dtstHierarchyisactive = objManager.ExecuteQuery(UPDATEHIERARCHYISACTIVESTATUSBYID, objTable);
            }
            return dtstHierarchyisactive;
        }

        public string SaveandUpdateHierarchyStatus(int _hierarchyId, int _assignedTo, int _userId)
        {
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@HierarchyId", _hierarchyId);
                objTable.Add("@AssignedBy", _assignedTo);
                objTable.Add("@UserId", _userId);
                var  result = objManager.ExecuteScalar(SAVEANDUPDATEHIERARCHYSTATUS, objTable);
                return result.ToString();
            }
            
        }

        public string SaveandUpdateHierarachyStatusbyID(int _hierarchyId, int _statusTo, int _userId)
        {
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@HierarchyId", _hierarchyId);
                objTable.Add("@StatusId", _statusTo);
                objTable.Add("@UserId", _userId);
                var result= objManager.ExecuteScalar(SAVEANDUPDATEHIERARCHYSTATUSBYID, objTable);
                return result.ToString();
            }
            
        }

        #region IDisposable Members
        /// <summary>
        /// Disposes the manager left in objManager by the latest call, even though its using block
        /// already disposed it, and then nulls both fields. Later calls to Dispose find both fields
        /// null and skip them.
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
