/*
 * Runs the dealer-side commands for assemblies: listing, saving with categories and items,
 * fetching or deleting by id, and product searches within an assembly. Every public method opens a
 * new DBManager for Application.Eseller in a using block, fills a fresh Hashtable of named
 * parameters and runs one command named by a constant below. It then returns a DataSet, or for
 * DeleteDealerAssembly the scalar converted by Utility.ToString. Most methods read the website id
 * from a BO.DealerPortal.Website, and several also read the assembly id from its Assembly
 * property, so callers must set those first. The objManager and objTable fields are overwritten on
 * every call.
 */
using System;
using System.Linq;
using System.Data;
using RenreBex.DL;
using System.Data.Common;
using System.Collections;
using System.Data.SqlClient;
using RenreBex.BO;
using RenreBex.BO.DealerPortal;
using RenreBex.Common;

namespace RenreBex.DAL.DealerPortal
{
    /// <summary>
    /// This class does not implement IDisposable, so nothing clears objManager or objTable. Each
    /// method's own using block is what disposes the manager it created.
    /// </summary>
    public class Assemblies
    {
        #region Declarations

        private DBManager objManager;
        /// <summary>
        /// Each command name is used by exactly one method below, always through ExecuteQuery
        /// except DELETEDEALERASSEMBLY, which goes through ExecuteScalar.
        /// </summary>
        private const string GETMANAGEASSEMBLIES = "dealer.GetDealerManageAssemblies";
        private const string SAVEASSEMBLIESANDITEMS = "dealer.SaveDealerAssembliesandItems";
        private const string UPDATEASSEMBLIESANDITEMSDETAILSBYID = "dealer.UpdateAssembliesandItemsDetailsById";
        private const string DELETEDEALERASSEMBLY = "dealer.DeleteDealerAssemblies";
        private const string GETDEALERPRODUCTSEARCHFORASSEMBLY = "dealer.GetDealerProductSearchForAssembly";
        private const string GETDEALERPRODUCTSADVANCEDSEARCHFORASSEMBLY = "dealer.GetDealerProductsAdvancedSearchForAssembly";

        /// <summary>
        /// Holds the parameter table of the most recent call. Each method replaces it before adding
        /// keys, so values never carry over between calls.
        /// </summary>
        private Hashtable objTable;
        #endregion Declarations

        #region Public Methods

        /// <summary>
        /// Get Manage Assemblies
        /// </summary>
        /// <param name="objPageSort"></param>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet GetDealerManageAssemblies(PageingSorting objPageSort, BO.DealerPortal.Website objWebsite, int userId,int AssemblyCatId, string filter)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objTable = new Hashtable();
                // objWebsite.ID is read after the other keys are added. A null objWebsite throws
                // NullReferenceException at that point, and the using block still disposes the
                // manager.
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@AssemblyCatId", AssemblyCatId);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                objTable.Add("@WebsiteId", objWebsite.ID);
                objDs = objManager.ExecuteQuery(GETMANAGEASSEMBLIES, objTable);
            }
            return objDs;
        }

        /// <summary>
        ///  Save dealer assemblies
        /// </summary>
        /// <param name="assemblyxml"></param>
        /// <returns></returns>
        public DataSet SaveDealerAssembliesandItems(string assemblyxml, string categoryxml, string assemblyitemxml, int websiteId, int userID)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objTable = new Hashtable();
                // The three string payloads are passed as-is with no parsing. Unlike the other
                // methods, the website id arrives as a plain int rather than through a Website
                // object.
                objTable.Add("@Assemblies", assemblyxml);
                objTable.Add("@Category", categoryxml);
                objTable.Add("@AssemblyItems", assemblyitemxml);
                objTable.Add("@WebsiteId", websiteId);
                objTable.Add("@UserId", userID);
                objDs = objManager.ExecuteQuery(SAVEASSEMBLIESANDITEMS, objTable);
            }
            return objDs;
        }
        /// <summary>
        /// Get Assembly details by id
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet UpdateAssembliesandItemsDetailsById(BO.DealerPortal.Website objWebsite, int userId)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objTable = new Hashtable();
                // objWebsite.Assembly.ID is read first, so both objWebsite and its Assembly must
                // be non-null, or a NullReferenceException is thrown inside the using block.
                objTable.Add("@Id", objWebsite.Assembly.ID);
                objTable.Add("@WebsiteId", objWebsite.ID);
                objTable.Add("@UserId", userId);
                objDs = objManager.ExecuteQuery(UPDATEASSEMBLIESANDITEMSDETAILSBYID, objTable);
            }
            return objDs;
        }
        /// <summary>
        /// DeleteDealerAssembly
        /// </summary>
        /// <param name="objWebsite"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string DeleteDealerAssembly(BO.DealerPortal.Website objWebsite, int userId)
        {

            using (objManager = new DBManager(Application.Eseller))
            {
                objTable = new Hashtable();
                objTable.Add("@AssemblyId", objWebsite.Assembly.ID);
                objTable.Add("@WebsiteId", objWebsite.ID);
                objTable.Add("@UserId", userId);
                // The method returns from inside the using block. The scalar is converted by
                // Utility.ToString before the manager is disposed.
                return Utility.ToString(objManager.ExecuteScalar(DELETEDEALERASSEMBLY, objTable));
            }


        }

        /// <summary>
        /// Method to GetProductSearch
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public DataSet GetDealerProductSearchForAssembly(string typename, string typeValue, string searchText, int userId, BO.DealerPortal.Website objWebsite, string filter)
        {

            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objTable = new Hashtable();
                // The keys here include lower-case spellings such as @typename, @userId and
                // @filter. Hashtable keys are case-sensitive by default, so they are sent exactly
                // as written.
                objTable.Add("@typename", typename);
                objTable.Add("@typeValue", typeValue);
                objTable.Add("@productsearchvalue", searchText);
                objTable.Add("@userId", userId);
                objTable.Add("@AssemblyId", objWebsite.Assembly.ID);
                objTable.Add("@WebsiteId", objWebsite.ID);
                objTable.Add("@filter", filter);
                objDs = objManager.ExecuteQuery(GETDEALERPRODUCTSEARCHFORASSEMBLY, objTable);
            }
            return objDs;
        }
        /// <summary>
        /// Get Dealer Products Advanced Search For Assemblies
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="objWebsite"></param>
        /// <returns></returns>
        public DataSet GetDealerProductsAdvancedSearchForAssembly(string categoryId, BO.DealerPortal.Website objWebsite)
        {
            DataSet objDs;
            using (objManager = new DBManager(Application.Eseller))
            {
                objTable = new Hashtable();
                objTable.Add("@categoryId", categoryId);
                objTable.Add("@AssemblyId", objWebsite.Assembly.ID);
                objTable.Add("@WebsiteId", objWebsite.ID);
                // @selectionID is always sent as 11, whatever the arguments. categoryId is passed
                // as the string it arrives as, with no parsing.
                objTable.Add("@selectionID", 11);
                objDs = objManager.ExecuteQuery(GETDEALERPRODUCTSADVANCEDSEARCHFORASSEMBLY, objTable);
            }
            return objDs;
        }

        #endregion Public Methods
    }
}
