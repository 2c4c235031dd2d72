using System;
using System.Collections;
using System.Data;
using RenreBex.BO;
using RenreBex.DL;
using RenreBex.Common;

namespace RenreBex.DAL
{
    /// <summary>
    /// Purpose          : To perform all operations assosiated with the 
    ///                    Supplier.
    /// </summary>
    public class Supplier : IDisposable
    {
        #region Stored Procedures
        /// <summary>
        /// These three names are public const, so other assemblies compile the text into
        /// themselves. Changing one needs those callers rebuilt.
        /// </summary>
        public const string GETSUPPLIERLIST = "core.GetAllSuppliers";
        public const string GETSUPPLIERINFO = "core.GetSupplierInformationbyId";
        public const string UPDATESUPPLIERDETAILS = "core.SaveSupplierDetails";
        private const string GETALLLOCATION = "core.GetAllLocation";
        private const string GETSUPPLIERFORAUTOCOMPLETE = "core.GetSupplierForAutoComplete";
        private const string DELETESUPPLIERBYID = "core.DeleteSupplierProductbyId";
        private const string SAVESUPPLIERINFO = "core.SaveSupplierInfomation";
        private const string GETPRODUCTSUPPLIERLOCATIONBYID = "core.GetProductSupplierbyLocation";
        private const string GETSUPPLIERINFOMATION = "core.GetSupplierInfobyId";
        private const string DELETESUPPLIER = "core.DeleteSupplier";
        private const string UPDATESUPPLIERISACTIVESTATUS = "core.UpdateSupplierIsActiveStatusbyID";
        private const string GETALLSUPPLIERFORDDL = "core.GetAllSupplierForDDL";


        #endregion

        #region Private Variables

        /// <summary>
        /// Every method reassigns these fields, so one instance should run one query at a time.
        /// </summary>
        private DBManager objManager;
        private DapperManager objDapManager;
        private Hashtable objTable;
        #endregion


        #region Public Methods
        /// <summary>
        /// API Name        : GetAllSupplierbyPageing
        /// Purpose         : This Api is used to retrieve all Supplier from DAtabase
        ///                   by paging the result and sorting the result by given column and direction 
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllSupplierbyPageing(PageingSorting objPage, int userId, string filter)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                // objPage must not be null. Reading objPage.Index would throw, and the using block
                // would then dispose the manager as the exception leaves.
                objTable = new Hashtable();
                objTable.Add("@PageIndex", objPage.Index);
                objTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objTable.Add("@OrderByCol", objPage.OrderBy);
                // Direction is passed unchanged as the @IsAsc flag.
                objTable.Add("@IsAsc", objPage.Direction);
                objTable.Add("@Filter", filter);
                // Hashtable keeps no insertion order, so the order of these Add calls is not
                // preserved when the table is read.
                objTable.Add("@UserId", userId);
                objDataSet = objManager.ExecuteQuery(GETSUPPLIERLIST, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name        :GetSupplierInfo
        /// Purpose         :This Api is used to get supplier information 
        /// </summary>
        /// <returns></returns>
        public DataSet GetSupplierInfo(int supplierID, int Userid)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@SupplierID", supplierID);
                objTable.Add("@UserId", Userid);
                objDataSet = objManager.ExecuteQuery(GETSUPPLIERINFO, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name    :UpdateSupplierDetails
        /// Purpose     :This Api is used to update supplier 
        /// </summary>
        /// <returns></returns>
        public DataSet UpdateSupplierDetails(string objSupplierXml, int supplierID, int userID)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                // The supplier details travel as a single string, not as separate parameters.
                objTable.Add("@SupplierDetails", objSupplierXml);
                objTable.Add("@ID", supplierID);
                objTable.Add("@UserID", userID);
                objDataSet = objManager.ExecuteQuery(UPDATESUPPLIERDETAILS, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name    :GetAllLocation
        /// Purpose     :This Api is used to retrieve all locations 
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllLocation()
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objDataSet = objManager.ExecuteQuery(GETALLLOCATION);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name    :GetAllSupplier
        /// Purpose     :This Api is used to retrieve all suppliers 
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllSupplier()
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                // Runs the same procedure as GetAllSuplierForDDL, so both methods return the same
                // data.
                objDataSet = objManager.ExecuteQuery(GETALLSUPPLIERFORDDL);
            }
            return objDataSet;
        }


        /// <summary>
        /// API Name    :GetSupplierForAutoComplete
        /// Purpose     :This Api is used to retrieve suppliers matching a name 
        /// </summary>
        /// <returns></returns>
        public DataSet GetSupplierForAutoComplete(string _supplierName)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@SupplierName", _supplierName);
                objDataSet = objManager.ExecuteQuery(GETSUPPLIERFORAUTOCOMPLETE, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name    :DeleteSupplierProductbyId
        /// Purpose     :This Api is used to delete supplier based on id
        /// </summary>
        /// <returns></returns>
        public string DeleteSupplierProductbyId(int _productId, int _supplierId, int _locationId, int _userId)
        {
            string objResult;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                // Keys here are "@productId" and "@userId" in lowercase, unlike "@UserId"
                // elsewhere in this class. Each must match its own procedure.
                objTable.Add("@productId", _productId);
                objTable.Add("@userId", _userId);
                objTable.Add("@LocationId", _locationId);
                objTable.Add("@supplierId", _supplierId);
                // Unlike the other methods, this returns one scalar turned into text by
                // Utility.ToString, not a DataSet.
                objResult = Utility.ToString(objManager.ExecuteScalar(DELETESUPPLIERBYID, objTable));
            }
            return objResult;
        }

        /// <summary>
        /// API Name    :SaveSupplierInfomation
        /// Purpose     :This Api is used to save supplier information
        /// </summary>
        /// <returns></returns>
        public DataSet SaveSupplierInfomation(string objxml, int _productId, int userId)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                // The key "@SupplierDetail" is singular here but "@SupplierDetails" in
                // UpdateSupplierDetails. Each name belongs to a different procedure.
                objTable.Add("@SupplierDetail", objxml);
                objTable.Add("@productId", _productId);
                objTable.Add("@userId", userId);
                objDataSet = objManager.ExecuteQuery(SAVESUPPLIERINFO, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// This API is used to retrieve all Supplier from the database by product id
        /// and location id.
        /// </summary>
        /// <param name="_productId">ProductId to Retrieve the supplier</param>
        /// <param name="_locationId">LocationId to Retrieve the supplier</param>
        /// <param name="objPageSort">Pagination parameter</param>
        /// <returns>Dataset</returns>
        public DataSet GetProductSupplierbyLocation(int _productId, int _locationId, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", _productId);
                objTable.Add("@LocationId", _locationId);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);

                // Same four paging keys as GetAllSupplierbyPageing. objPageSort must not be null,
                // or reading Index throws inside the using block.
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);

                objDataSet = objManager.ExecuteQuery(GETPRODUCTSUPPLIERLOCATIONBYID, objTable);
            }
            return objDataSet;
        }


        /// <summary>
        /// API Name    :GetSupplierInfobyId
        /// Purpose     :This Api is used to retrieve supplier by id
        /// </summary>
        /// <returns></returns>
        public DataSet GetSupplierInfobyId(int supplierId, int locationId, int productid)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@SupplierID", supplierId);
                objTable.Add("@locationId", locationId);
                objTable.Add("@productId", productid);
                objDataSet = objManager.ExecuteQuery(GETSUPPLIERINFOMATION, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name    :DeleteSupplier
        /// Purpose     :This Api is used to delete supplier by id
        /// </summary>
        /// <returns></returns>
        public DataSet DeleteSupplier(int supplierId, int userId)
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@SupplierID", supplierId);
                objTable.Add("@UserId", userId);
                // Returns the procedure's DataSet, unlike DeleteSupplierProductbyId, which returns
                // a scalar string.
                objDataSet = objManager.ExecuteQuery(DELETESUPPLIER, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name    :UpdateSupplierIsActiveStatus
        /// Purpose     :This Api is used to update supplier by id
        /// </summary>
        /// <returns></returns>
        public DataSet UpdateSupplierIsActiveStatus(int supplierId, bool isActive, int userId)
        {
            DataSet objDataSet;

            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@SupplierId", supplierId);
                // isActive is passed as a bool with no conversion here.
                objTable.Add("@IsActive", isActive);
                objTable.Add("@UserId", userId);
                objDataSet = objManager.ExecuteQuery(UPDATESUPPLIERISACTIVESTATUS, objTable);
            }
            return objDataSet;
        }

        /// <summary>
        /// API Name    :GetAllSuplierForDDL
        /// Purpose     :This Api is used to get all the supplier details
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllSuplierForDDL()
        {
            DataSet objDataSet;
            using (objManager = new DBManager(Application.eWeb))
            {
                // Same procedure as GetAllSupplier.
                objDataSet = objManager.ExecuteQuery(GETALLSUPPLIERFORDDL);
            }
            return objDataSet;
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Dispose method. note this method should be the last to be called.
        /// Dispose(); methods needs to be ordered accordingly.
        /// </summary>
        public void Dispose()
        {
            // Each query method's using block has already disposed the manager held here, so this
            // disposes it a second time. Nulling both fields makes later Dispose calls do nothing.
            if ((objManager != null))
            {
                objManager.Dispose();
                objManager = null;
            }
            if ((objTable != null))
            {
                // Hashtable is not IDisposable. Clearing the reference only lets the table be
                // collected.
                objTable = null;
            }
        }
        #endregion
    }
}
