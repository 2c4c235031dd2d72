/*
 * Runs the catalog, hierarchy, category, status and audit stored procedures and hands their
 * results back to the caller. Every public method follows the same path. It opens a DBManager on
 * Application.RenreBex inside a using block and fills a fresh Hashtable that maps procedure
 * parameter names to argument values. It then calls one procedure named by a constant and returns
 * either the DataSet from ExecuteQuery or the ExecuteScalar value turned into a string. The
 * manager and the parameter table live in instance fields, so each call overwrites what the
 * previous call left there, and the methods need no particular calling order.
 */
using System;
using System.Data;
using System.Linq;
using RenreBex.DL;
using System.Collections;

namespace RenreBex.DAL
{
    /// <summary>
    /// Implements IDisposable only to release whatever the two instance fields still reference.
    /// Each method already disposes its own DBManager when its using block ends.
    /// </summary>
    public class Catalog : IDisposable
    {
        /*************StoredProceduresNames***********************/
        private const string GETALLCATALOG = "core.GetAllCatalog";
        /// <summary>
        /// Stored procedure names in the core schema. Each constant is passed to ExecuteQuery or
        /// ExecuteScalar by exactly one method below, so renaming a procedure means changing only
        /// its constant.
        /// </summary>
        private const string SAVECATALOG = "core.SaveCatalog";
        private const string GETHIERARCHYBYCATALOGID = "core.GetHierarchybyCatalogID";
        private const string GETCATEGORYAUTOCOMPLETE = "core.GetCategoryForAutoComplete";
        private const string GETCATEGORYPRODUCTSBYCATEGORYID = "core.GetCategoryProductsbyId";
        private const string SAVEHIERARCHYBYCATALOGID = "core.SaveHierarchybyCatalogID";
        private const string GETDISASSOCIATEDCATEGORYBYHIERARCHYID = "core.GetDisassociatedCategoryByHierarchyID";
        private const string GETDISASSOCIATEDHIERARCHYBYCATALOGID = "core.GetDisassociatedHierarchyByCatalogID";
        private const string SAVEEXISTINGHIERARCHY = "core.SaveExistingHierarchy";
        private const string GETALLSTATUS = "core.GetAllStatus";
        private const string GETCATALOGINFOBYID = "core.GetCatalogInformationbyId";
        private const string GETALLCATALOGAUDITORIAL = "core.GetAllCatalogAuditorial";
        private const string COPYCATALOGTOANOTHERCATALOG = "core.CopyCatalogToAnotherCatalog";
        private const string DELETECATALOG = "core.DeleteCatalog";
        private const string UPDATECATALOGISACTIVESTATUSBYID = "core.UpdateCatalogIsActiveStatusbyId";
        private const string SAVEANDUPDATECATALOGSTATUS = "core.SaveandUpdateCatalogStatus";
        private const string SAVEANDUPDATECATALOGSTATUSBYID = "core.SaveandUpdateCatalogStatusbyID";
        /*************Vriables*************************/
        private DBManager objManager;
        /// <summary>
        /// objManager holds the DBManager of the most recent call, and objTable holds the parameter
        /// map that DBManager receives, keyed by procedure parameter name. Because both are fields,
        /// two calls running at the same time on one instance would overwrite each other's manager
        /// and table.
        /// </summary>
        private System.Collections.Hashtable objTable;

        #region GetAllCatalog
        /// <summary>
        /// Get all catalog
        /// </summary>
        /// <param name="objPage"></param>
        /// <param name="userID"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataSet GetAllCatalog(RenreBex.BO.PageingSorting objPage, int userID, string filter)
        {
            // This empty DataSet is replaced by ExecuteQuery's result inside the using block. The
            // value returned is whatever the procedure produced.
            DataSet ds = new DataSet();
            
            // Assigning the new manager to the field keeps a reference that outlives the using
            // block. The using statement still disposes that manager when the block exits,
            // including when ExecuteQuery or a parameter lookup throws.
            using (objManager = new DBManager(Application.RenreBex))
            {
                // A new table per call is needed because Hashtable.Add throws ArgumentException on
                // a duplicate key. Reusing the previous call's table would fail on the first
                // repeated parameter name such as @UserID.
                objTable = new Hashtable();
                // The four paging and sorting values come straight from the PageingSorting object.
                // If objPage is null, reading objPage.Index throws NullReferenceException here,
                // and the using block still disposes the manager.
                objTable.Add("@PageIndex ", objPage.Index);
                objTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objTable.Add("@OrderByCol", objPage.OrderBy);
                objTable.Add("@IsAsc ", objPage.Direction);
                objTable.Add("@UserID", userID);
                // filter is passed unchanged, null included. Any interpretation of it is left to
                // the procedure.
                objTable.Add("@Filter", filter);
                // ExecuteQuery receives the procedure name and the whole parameter table in one
                // call.
                ds = objManager.ExecuteQuery(GETALLCATALOG, objTable);
            }
            // The result is returned after the manager has been disposed, so callers get the
            // DataSet object itself rather than any open command.
            return ds;
        }
        #endregion

        #region SaveNewCatalog
        /// <summary>
        /// SaveNewCatalog
        /// </summary>
        /// <param name="objHierxml"></param>
        /// <param name="objCataxml"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet SaveNewCatalog(string objHierxml, string objCataxml, int userId)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // Both strings are passed through unparsed: the hierarchy string becomes
                // @hierarchyID and the catalog string becomes @catalogDetails. Any format they
                // must follow is decided by the procedure, not by this method.
                objTable.Add("@hierarchyID", objHierxml);
                objTable.Add("@catalogDetails", objCataxml);
                // userId travels with the save call so the procedure receives who performed it.
                objTable.Add("@userId", userId);
                ds = objManager.ExecuteQuery(SAVECATALOG, objTable);
            }
            return ds;
        }
        #endregion

        #region GetHierarchybyCatalogID
        /// <summary>
        /// GetHierarchybyCatalogID
        /// </summary>
        /// <param name="catalogId"></param>
        /// <param name="filter"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataSet GetHierarchybyCatalogID(int catalogId, string filter, int UserId)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // filter and UserId go to the procedure together with the catalog id, so the
                // hierarchy rows returned can depend on both the filter text and the user.
                objTable.Add("@CatalogId", catalogId);
                objTable.Add("@filter", filter);
                objTable.Add("@UserId", UserId);
                ds = objManager.ExecuteQuery(GETHIERARCHYBYCATALOGID, objTable);
            }
            return ds;
        }
        #endregion

        #region GetCategoryForAutoComplete
        /// <summary>
        /// GetCategoryForAutoComplete
        /// </summary>
        /// <param name="hierarchyId"></param>
        /// <param name="catName"></param>
        /// <returns></returns>
        public DataSet GetCategoryForAutoComplete(int hierarchyId, string catName)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // Hashtable enumeration order does not follow insertion order, so the order of
                // these Add calls carries no meaning. Only the key names tie the values to the
                // procedure parameters.
                objTable.Add("@CategoryName", catName);
                objTable.Add("@HieararchyID", hierarchyId);
                ds = objManager.ExecuteQuery(GETCATEGORYAUTOCOMPLETE, objTable);
            }
            return ds;
        }
        #endregion

        #region GetCategoryProductsbyCategoryId
        /// <summary>
        /// GetCategoryProductsbyCategoryId
        /// </summary>
        /// <param name="catId"></param>
        /// <param name="objPage"></param>
        /// <returns></returns>
        public DataSet GetCategoryProductsbyCategoryId(int catId, RenreBex.BO.PageingSorting objPage)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // This procedure's paging keys have no trailing spaces, unlike two of the keys in
                // GetAllCatalog. Each procedure's keys must match its own parameter names exactly.
                objTable.Add("@CategoryId", catId);
                objTable.Add("@PageIndex", objPage.Index);
                objTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objTable.Add("@OrderByCol", objPage.OrderBy);
                objTable.Add("@IsAsc", objPage.Direction);
                ds = objManager.ExecuteQuery(GETCATEGORYPRODUCTSBYCATEGORYID, objTable);
            }
            return ds;
        }
        #endregion

        #region SaveHierarchybyCatalogID
        /// <summary>
        /// SaveHierarchybyCatalogID
        /// </summary>
        /// <param name="catalogId"></param>
        /// <param name="hName"></param>
        /// <param name="hDesc"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet SaveHierarchybyCatalogID(int catalogId, string hName, string hDesc, int userId)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // The new hierarchy's name and description are passed as given. This method
                // performs no length or null checks.
                objTable.Add("@CatalogId", catalogId);
                objTable.Add("@HierarchyName", hName);
                objTable.Add("@HierarchyDes", hDesc);
                objTable.Add("@UserId", userId);
                ds = objManager.ExecuteQuery(SAVEHIERARCHYBYCATALOGID, objTable);
            }
            return ds;
        }
        #endregion

        #region GetDisassociatedCategoryByHierarchyID
        /// <summary>
        /// GetDisassociatedCategoryByHierarchyID
        /// </summary>
        /// <param name="hierarchyId"></param>
        /// <returns></returns>
        public DataSet GetDisassociatedCategoryByHierarchyID(int hierarchyId)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // Takes a single hierarchy id. The procedure decides which categories count as
                // disassociated from it.
                objTable.Add("@HierarchyId", hierarchyId);
                ds = objManager.ExecuteQuery(GETDISASSOCIATEDCATEGORYBYHIERARCHYID, objTable);
            }
            return ds;
        }
        #endregion

        #region GetDisassociatedHierarchyByCatalogID
        /// <summary>
        /// GetDisassociatedHierarchyByCatalogID
        /// </summary>
        /// <param name="catalogId"></param>
        /// <returns></returns>
        public DataSet GetDisassociatedHierarchyByCatalogID(int catalogId)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // Takes a single catalog id, mirroring the category lookup above but one level up.
                objTable.Add("@CatalogId", catalogId);
                ds = objManager.ExecuteQuery(GETDISASSOCIATEDHIERARCHYBYCATALOGID, objTable);
            }
            return ds;
        }
        #endregion

        #region SaveExistingHierarchy
        /// <summary>
        /// SaveExistingHierarchy
        /// </summary>
        /// <param name="catalogId"></param>
        /// <param name="hierarchyid"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet SaveExistingHierarchy(int catalogId, int hierarchyid, int userid)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // Both ids are required ints, so an existing hierarchy is linked by id without
                // sending its name or description.
                objTable.Add("@CatalogId", catalogId);
                objTable.Add("@HierarchyId", hierarchyid);
                objTable.Add("@UserId", userid);
                ds = objManager.ExecuteQuery(SAVEEXISTINGHIERARCHY, objTable);
            }
            return ds;
        }
        #endregion

        #region GetAllStatus
        /// <summary>
        /// GetAllStatus
        /// </summary>
        /// <param name="_statusOption"></param>
        /// <returns></returns>
        public DataSet GetAllStatus(int _statusOption)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // _statusOption is forwarded as the only parameter. This method gives no meaning
                // to its values.
                objTable.Add("@statusOption", _statusOption);
                ds = objManager.ExecuteQuery(GETALLSTATUS, objTable);
            }
            return ds;
        }
        #endregion

        #region GetCatalogInformationbyId
        /// <summary>
        /// GetCatalogInformationbyId
        /// </summary>
        /// <param name="_catalogId"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public DataSet GetCatalogInformationbyId(int _catalogId, int userID)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // The user id is sent alongside the catalog id, so the returned information can
                // vary by caller.
                objTable.Add("@CatalogId", _catalogId);
                objTable.Add("@UserId", userID);
                ds = objManager.ExecuteQuery(GETCATALOGINFOBYID, objTable);
            }
            return ds;
        }
        #endregion

        #region GetAllCatalogAuditorial
        /// <summary>
        /// GetAllCatalogAuditorial
        /// </summary>
        /// <param name="catalogid"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <param name="objsort"></param>
        /// <returns></returns>
        public DataSet GetAllCatalogAuditorial(int catalogid, int userId, string filter, RenreBex.BO.PageingSorting objsort)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // These key names are lowercase and differ from GetAllCatalog's for the same
                // PageingSorting fields, for example @index rather than @PageIndex. Each set must
                // match its own procedure.
                objTable.Add("@catalogid", catalogid);
                objTable.Add("@userId", userId);
                objTable.Add("@filter", filter);
                // A null objsort throws NullReferenceException here, after the first three
                // parameters are added. The using block still disposes the manager.
                objTable.Add("@index", objsort.Index);
                objTable.Add("@recordperpage", objsort.RecordPerPage);
                objTable.Add("@orderby", objsort.OrderBy);
                objTable.Add("@direction", objsort.Direction);
                ds = objManager.ExecuteQuery(GETALLCATALOGAUDITORIAL, objTable);
            }
            return ds;
        }
        #endregion

        #region CopyCatalog
        /// <summary>
        /// CopyCatalog
        /// </summary>
        /// <param name="objcat"></param>
        /// <param name="objxml"></param>
        /// <returns></returns>
        public DataSet CopyCatalog(RenreBex.BO.Catalog objcat, string objxml)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // The hierarchy string is passed unparsed as @Hierarchy.
                objTable.Add("@Hierarchy", objxml);
                // Catalog id and user id are both read from the business object. CreatedBy is what
                // goes in as @UserId, so the caller must set it before copying, and a null objcat
                // throws NullReferenceException on this line.
                objTable.Add("@CatalogID", objcat.ID);
                objTable.Add("@UserId", objcat.CreatedBy);
                ds = objManager.ExecuteQuery(COPYCATALOGTOANOTHERCATALOG, objTable);
            }
            return ds;
        }
        #endregion

        #region DeleteCatalog
        /// <summary>
        /// DeleteCatalog
        /// </summary>
        /// <param name="catalogId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet DeleteCatalog(int catalogId, int userId)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                // The user id accompanies the delete so the procedure receives who requested it.
                // The returned DataSet carries whatever the procedure selects.
                objTable.Add("@CatalogId", catalogId);
                objTable.Add("@UserId", userId);
                ds = objManager.ExecuteQuery(DELETECATALOG, objTable);
            }
            return ds;
        }
        #endregion

        #region UpdateCatalogIsActiveStatus
        /// <summary>
        /// UpdateCatalogIsActiveStatus
        /// </summary>
        /// <param name="CatalogId"></param>
        /// <param name="IsActive"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataSet UpdateCatalogIsActiveStatus(int CatalogId, bool IsActive, int UserId)
        {
            DataSet ds = new DataSet();
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@CatalogId", CatalogId);
                // The bool is passed as @AStatus, so the procedure receives the IsActive value
                // under that name.
                objTable.Add("@AStatus", IsActive);
                objTable.Add("@UserId", UserId);
                ds = objManager.ExecuteQuery(UPDATECATALOGISACTIVESTATUSBYID, objTable);
            }
            return ds;
        }
        #endregion

        #region SaveandUpdateCatalogStatus
        /// <summary>
        /// SaveandUpdateCatalogStatus
        /// </summary>
        /// <param name="_catalogId"></param>
        /// <param name="_assignedTo"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>
        public string SaveandUpdateCatalogStatus(int _catalogId, int _assignedTo, int _userId)
        {
            // Unlike the DataSet methods, this one returns a single value. The return statement
            // sits inside the using block, so the manager is disposed only after the string has
            // been produced.
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@CatalogId", _catalogId);
                // The _assignedTo argument is stored under @AssignedBy. The key name, not the
                // argument name, is what reaches the procedure.
                objTable.Add("@AssignedBy", _assignedTo);
                objTable.Add("@UserId", _userId);
                // ExecuteScalar's result is converted with ToString. If it returned null, this
                // line would throw NullReferenceException and the using block would still dispose
                // the manager. An int result such as 5 comes back as "5".
                return objManager.ExecuteScalar(SAVEANDUPDATECATALOGSTATUS, objTable).ToString();
            }
        }
        #endregion

        #region SaveandUpdateCatalogStatusbyID
        /// <summary>
        /// SaveandUpdateCatalogStatusbyID
        /// </summary>
        /// <param name="_catalogId"></param>
        /// <param name="_statusTo"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>
        public string SaveandUpdateCatalogStatusbyID(int _catalogId, int _statusTo, int _userId)
        {
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@CatalogId", _catalogId);
                // _statusTo is stored under @StatusId. Apart from this key and the procedure name,
                // the method matches SaveandUpdateCatalogStatus.
                objTable.Add("@StatusId", _statusTo);
                objTable.Add("@UserId", _userId);
                // Follows the same scalar-to-string path and disposal order as
                // SaveandUpdateCatalogStatus.
                return objManager.ExecuteScalar(SAVEANDUPDATECATALOGSTATUSBYID, objTable).ToString();
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Dispose method dispose all resources used by DBManager class
        /// </summary>
        public void Dispose()
        {
            // objManager still references the last manager a method created, which that method's
            // using block has already disposed. It stays null only if no method has run yet or
            // Dispose already cleared it.
            if (objManager != null)
            {
                objManager.Dispose();
                // Clearing the field makes a second Dispose call skip this branch entirely.
                objManager = null;
            }
            // The table holds no unmanaged resources. Setting the field to null only drops the
            // reference to the last call's parameters.
            if (objTable != null)
            {
                objTable = null;
            }
        }
        #endregion
    }
}
