/*
 * Wraps the product-group stored procedures in the core schema. Each public method opens a
 * DBManager for Application.Core, fills a Hashtable that maps parameter names to its arguments,
 * runs one procedure named by the constants above and returns the result. Lookups, paged listings,
 * saves, deletes and the active-flag update all follow this path independently, so no call needs
 * another to run first. The manager and the parameter table sit in instance fields that every call
 * overwrites, and Dispose releases whatever manager the last call left there. Every method returns
 * a DataSet except the status update, which returns a string.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using RenreBex.BO;
using RenreBex.DL;
using RenreBex.Common;

namespace RenreBex.DAL
{
    /// <summary>
    /// Implements IDisposable so callers can wrap an instance in a using block, although each
    /// method also disposes its own manager when it returns.
    /// </summary>
    public class ProductGroup : IDisposable
    {
        /// <summary>
        /// Each constant is used by exactly one method below, so editing a value here changes which
        /// database object that method calls.
        /// </summary>
        private const string GETPRODUCTGROUP = "core.GetProductGroup";
        private const string GETPRODUCTGROUPDETAILSBYID = "core.GetProductGroupDetailsbyID";
        private const string SAVEPRODUCTGROUPANDID = "core.SaveProductGroupandID";
        private const string DELETEPRODUCTGROUPID = "core.DeleteProductGroupandId";
        private const string GETPRODUCTCLASS = "core.GetProductClass";
        private const string GETPRODUCTDISCOUNTGROUP = "core.GetProductDisCountGroup";
        private const string SAVEANDUPDATEPRODUCTGROUP = "core.SaveAndUpdateProductGroup";
        private const string GETPRODUCTNOTASSOCIATEWITHGROUP = "core.GetProductsNotAssociateGroup";
        private const string GETPRODUCTASSOCIATEGROUP = "core.GetProductsAssociateGroup";
        private const string UPDATEISACTIVESTATUSBYGROUP = "core.UpdateProductGroupIsActiveStatusByID";
        private const string DELETEPRODUCTGROUP = "core.DeleteProductGroup";
        private const string GETSEARCHSETTING = "core.GetProductSearchSettings";
        private const string GETSEARCHPRODUCTBYID = "core.GetProductSearchBySettings";
        private const string GETALLACTIVEPRODUCTGROUP = "core.GetAllActiveProductGroup";

        /// <summary>
        /// Reassigned by every method. The using block disposes the manager when the method exits,
        /// including on an exception, but the field keeps the reference until Dispose clears it.
        /// </summary>
        private DBManager objManager;
        /// <summary>
        /// Rebuilt on every call, so after a call it still holds that call's parameters.
        /// Hashtable.Add throws ArgumentException on a duplicate key, so each parameter name can
        /// appear only once per table.
        /// </summary>
        private Hashtable objTable;

         /// <summary>
         /// Returns an unpaged result for one user and filter. A null filter is stored as a null
         /// value, which Hashtable accepts; what the database makes of it is decided further down.
         /// </summary>
         public DataSet GetAllActiveProductGroup(int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLACTIVEPRODUCTGROUP, objTable);
            }
        }

        /// <summary>
        /// Paged listing. If objPageSort is null, the first member access throws
        /// NullReferenceException after the manager has been created, and the using block still
        /// disposes it.
        /// </summary>
        public DataSet GetProductGroup(PageingSorting objPageSort,int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                // The four PageingSorting members map directly to the procedure's paging
                // parameters, so a caller passing Index 2 and RecordPerPage 20 sends those exact
                // values with no conversion here.
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                 objTable.Add("@UserID", userId);
                 objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTGROUP, objTable);
            }
        }

        /// <summary>
        /// Looks up a single group by id and takes no user or filter argument.
        /// </summary>
        public DataSet GetProductGroupDetailsbyID(int _groupId)
        {

            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@GroupId", _groupId);
                return objManager.ExecuteQuery(GETPRODUCTGROUPDETAILSBYID, objTable);
            }
        }

        /// <summary>
        /// Both strings are passed unchanged, and nothing here checks their content, so a malformed
        /// payload fails only inside the database call.
        /// </summary>
        public DataSet SaveProductGroupandID(String objxml, String objpxml, int _userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@GroupDetails", objxml);
                objTable.Add("@ProductDetails ", objpxml);
                objTable.Add("@UserId", _userId);
                return objManager.ExecuteQuery(SAVEPRODUCTGROUPANDID, objTable);
            }
        }
        /// <summary>
        /// Takes the product id first and the group id second, while the parameters are added in
        /// the opposite order. Hashtable does not keep insertion order in any case, so only the
        /// keys link values to parameters.
        /// </summary>
        public DataSet DeleteProductGroupandId(int _productId, int _groupId)
        {

            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@GroupId", _groupId);
                objTable.Add("@Productid", _productId);
                return objManager.ExecuteQuery(DELETEPRODUCTGROUPID, objTable);
            }
        }

        /// <summary>
        /// Same user-and-filter pattern as GetAllActiveProductGroup, aimed at the product-class
        /// procedure.
        /// </summary>
        public DataSet GetProductClass(int UserId,string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", UserId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTCLASS, objTable);
            }
        }
        /// <summary>
        /// Same pattern again, for the discount-group procedure.
        /// </summary>
        public DataSet GetProductDisCountGroup(int UserId, string filter)
        {

            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", UserId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTDISCOUNTGROUP, objTable);
            }
        }

        public DataSet SaveAndUpdateProductGroup(string objxml, string objpxml, int UserId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductGroupDetails", objxml);
                objTable.Add("@ProductDetails", objpxml);
                objTable.Add("@userId", UserId);
                return objManager.ExecuteQuery(SAVEANDUPDATEPRODUCTGROUP, objTable);
            }
        }
        /// <summary>
        /// Lists the products for the given group id through a separate procedure. It takes no
        /// user, filter or paging values.
        /// </summary>
        public DataSet GetProductsNotAssociateGroup(int pgroupId)
        {

            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@productGroupId", pgroupId);
                return objManager.ExecuteQuery(GETPRODUCTNOTASSOCIATEWITHGROUP, objTable);
            }
        }
        /// <summary>
        /// Paged list of products for one group. It uses the same paging mapping as GetProductGroup
        /// plus the group id.
        /// </summary>
        public DataSet GetProductsAssociateGroup(int groupId, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@productGroupId", groupId);
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTASSOCIATEGROUP, objTable);
            }
        }

        /// <summary>
        /// Uses ExecuteScalar instead of ExecuteQuery, so the caller gets one value back, turned
        /// into a string by Utility.ToString, rather than a DataSet.
        /// </summary>
        public string UpdateProductGroupIsActiveStatusByID(int groupId, bool IsActive, int UserID)
        {

            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductGroupID", groupId);
                objTable.Add("@IsActive", IsActive);
                objTable.Add("@UserId", UserID);
               
                return Utility.ToString(objManager.ExecuteScalar(UPDATEISACTIVESTATUSBYGROUP, objTable));
            }
        }

        /// <summary>
        /// Deletes by group id and records the acting user. The procedure's DataSet is returned as
        /// is.
        /// </summary>
        public DataSet DeleteProductGroup(int pgroupId, int UserID)
        {

            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@productGroupID", pgroupId);
                objTable.Add("@UserId", UserID);
                return objManager.ExecuteQuery(DELETEPRODUCTGROUP, objTable);
            }
        }

        /// <summary>
        /// Fetches the settings rows for one setting type. These rows can drive the names and
        /// values later passed to GetProductSearchBySettings.
        /// </summary>
        public DataSet GetProductSearchSettings(string settingType)
        {

            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@typename", settingType);
                return objManager.ExecuteQuery(GETSEARCHSETTING, objTable);
            }
        }

        /// <summary>
        /// Combines a setting name and value, free search text and a group id with the usual user
        /// and filter into one search call.
        /// </summary>
        public DataSet GetProductSearchBySettings(String settingName, String settingValue, String productSearchvalues, int productGroupId, int _userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@typename ", settingName);
                objTable.Add("@typeValue", settingValue);
                objTable.Add("@productsearchvalue", productSearchvalues);
                objTable.Add("@productgroupId", productGroupId);
                objTable.Add("@UserID", _userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETSEARCHPRODUCTBYID, objTable);
            }
        }

        /// <summary>
        /// Disposes the manager still held from the last call and clears both fields. A second
        /// Dispose call finds null fields and does nothing.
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
