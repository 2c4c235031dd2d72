/*
 * Runs stored procedures in the eseller schema that read or refresh product, category and assembly
 * data for search indexing. Each public method builds a fresh DBManager on Application.eWeb inside
 * a using block, so the connection is disposed before the DataSet is returned. No call depends on
 * another having run first. Parameterised methods put their single id into a new Hashtable keyed
 * by the procedure's parameter name.
 */
using RenreBex.DL;
using System.Collections;
using System.Data;

namespace RenreBex.DAL
{
    public class Solr
    {
        private const string GetInActiveProductIds = "eseller.GetInactiveProductIds";
        private const string SolrIndexProductupdater = "eseller.SolrIndexProductupdater";
        private const string GetSolrProductData = "eseller.GetSolrProductData";
        private const string SolrIndexProductCreate = "eseller.SolrIndexProductCreate";
        private const string SolrCategoryProductupdater = "eseller.SolrIndexCategoryProductupdater";
        private const string SolrAssemblyUpdatater = "eseller.SolrAssemblyDataUpdater";
        /// <summary>
        /// Reassigned by every method's using block, so after a call it holds a manager that has
        /// already been disposed.
        /// </summary>
        private DBManager objManager;
        private DapperManager objDapManager;
        /// <summary>
        /// Replaced with a new table on each parameterised call rather than cleared, so keys from
        /// an earlier call never carry over.
        /// </summary>
        private Hashtable objTable;

        /// <summary>
        /// Takes no parameters, and whatever the procedure updates and selects comes back as the
        /// DataSet.
        /// </summary>
        public DataSet UpdateAndGetAllAssembly()
        {
            DataSet UpdateAllAssembly;
            using (objManager = new DBManager(Application.eWeb))
            {
                UpdateAllAssembly = objManager.ExecuteQuery(SolrAssemblyUpdatater);
            }
            return UpdateAllAssembly;
        }
        /// <summary>
        /// Despite the method name, calls the inactive product id procedure with no arguments.
        /// </summary>
        public DataSet GetInActiveCategory()
        {
            DataSet objGetInactiveProductId;
            using (objManager = new DBManager(Application.eWeb))
            {

                objGetInactiveProductId = objManager.ExecuteQuery(GetInActiveProductIds);
            }
            return objGetInactiveProductId;
        }
        /// <summary>
        /// Has the same shape as GetSolrData and UpdateSolrProductCreate; only the procedure name
        /// differs.
        /// </summary>
        public DataSet UpdateSolrProduct(int AProductId)
        {
            DataSet objSolrProductData;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", AProductId);
                objSolrProductData = objManager.ExecuteQuery(SolrIndexProductupdater, objTable);
            }
            return objSolrProductData;
        }
        public DataSet GetSolrData(int AProductId)
        {
            DataSet objSolrProductData;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", AProductId);
                objSolrProductData = objManager.ExecuteQuery(GetSolrProductData, objTable);
            }
            return objSolrProductData;
        }
        public DataSet UpdateSolrProductCreate(int AProductId)
        {
            DataSet objSolrProductData;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", AProductId);
                objSolrProductData = objManager.ExecuteQuery(SolrIndexProductCreate, objTable);
            }
            return objSolrProductData;
        }
        public DataSet GetSolrCatagory(int CategoryId)
        {
            DataSet objSolrCategoryData;
            using (objManager = new DBManager(Application.eWeb))
            {
                objTable = new Hashtable();
                objTable.Add("@CategoryID", CategoryId);
                objSolrCategoryData = objManager.ExecuteQuery(SolrCategoryProductupdater, objTable);
            }
            return objSolrCategoryData;
        }
    }
}
