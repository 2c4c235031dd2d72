/*
 * Wraps the core-schema procedures for product types. Every method creates a DBManager for
 * Application.Core inside a using block, puts its arguments into a Hashtable keyed by parameter
 * name and returns the DataSet from ExecuteQuery. Listing, lookup, save, delete, active-flag
 * change and restricted-product insert each run on their own. The manager and table fields are
 * overwritten by every call and cleared by Dispose.
 */
using System;
using RenreBex.DL;
using System.Data;
using RenreBex.BO;
using System.Collections;

namespace RenreBex.DAL
{
    /// <summary>
    /// Inside this class the simple name ProductType means the class itself, which is why the
    /// business object further down is written out in full.
    /// </summary>
    public class ProductType : IDisposable
    {
        /// <summary>
        /// These names are public constants, so other assemblies can read them, and C# copies const
        /// values into any code that references them.
        /// </summary>
        public const string GETALLPRODUCTTYPE = "core.GetAllProductType";
        public const string GETALLPRODUCTTYPEBYID = "core.GetProductTypeByID";
        public const string SAVEPRODUCTTYPE = "core.SaveProductType";
        public const string DELETEPRODUCTTYPE = "core.DeleteProductType";
        public const string ISACTIVEPRODUCTTYPE = "core.IsActiveProductType";
        public const string ADDRESTRICTEDPRODUCTS = "core.AddRestrictedProducts";

        /// <summary>
        /// Holds the manager from the most recent call. The using block has already disposed it by
        /// the time the method returns.
        /// </summary>
        private DBManager objManager;
        private Hashtable objTable;

        /// <summary>
        /// Paged listing that maps PageingSorting members to the four paging parameters. A null
        /// objPageSort throws before the query runs.
        /// </summary>
        public DataSet GetAllProductType(PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLPRODUCTTYPE, objTable);
            }
        }
        /// <summary>
        /// Despite the name, this looks up one product type by id together with the user.
        /// </summary>
        public DataSet GetAllProductTypebyId(int productTypeID, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductTypeId", productTypeID);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETALLPRODUCTTYPEBYID, objTable);
            }
        }

        public DataSet SaveProductTypeInfomation(RenreBex.BO.ProductType objPtype, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();

                objTable.Add("@id", objPtype.ID);
                objTable.Add("@name", objPtype.Name);
                objTable.Add("@IsActive", objPtype.IsActive);
                objTable.Add("@Description", objPtype.Description);
                objTable.Add("@createdBy", userId);

                return objManager.ExecuteQuery(SAVEPRODUCTTYPE, objTable);
            }
        }

        /// <summary>
        /// Deletes by id and records the acting user.
        /// </summary>
        public DataSet DeleteProductType(int productTypeID, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@id", productTypeID);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEPRODUCTTYPE, objTable);
            }
        }

        /// <summary>
        /// Sends the new active flag as given, so the same call both activates and deactivates.
        /// </summary>
        public DataSet IsActiveStatusProductType(int productTypeID, int userId, bool isActive)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@id", productTypeID);
                objTable.Add("@UserId", userId);
                objTable.Add("@IsActive", isActive);
                return objManager.ExecuteQuery(ISACTIVEPRODUCTTYPE, objTable);
            }
        }

        /// <summary>
        /// The product payload string is passed through unchanged with the acting user.
        /// </summary>
        public DataSet AddRestrictedProducts(string objProxml, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductDetails", objProxml);
                objTable.Add("@userId", userId);
                return objManager.ExecuteQuery(ADDRESTRICTEDPRODUCTS, objTable);
            }
        }
        /// <summary>
        /// Disposes any manager left from the last call and nulls both fields, so repeated calls
        /// are harmless.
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
