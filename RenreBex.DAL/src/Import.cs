using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DL;
using Amazon.DynamoDBv2.Model;
using SolrNet.Commands.Parameters;
using SolrNet;

namespace RenreBex.DAL
{
    /// <summary>
    /// Wraps the import and export stored procedures, DynamoDB batch writes and Solr log queries
    /// behind one disposable object; every database method opens and closes its own DBManager.
    /// </summary>
    public class Import : IDisposable
    {
        /// <summary>
        /// Stored Procedure Name for Get All Attributes For IMPORT .
        /// </summary>
        private const string GETALLATTRIBUTESFORIMPORT = "core.GetAllAttributesForIMPORT";

        /// <summary>
        /// Stored Procedure Name for Final Import .
        /// </summary>
        private const string FINALIMPORT = "core.FinalImport";

        /// <summary>
        /// Stored Procedure Name for SaveImportLogDetails.
        /// </summary>
        private const string SAVEIMPORTLOGDETAILS = "logs.SaveImportLogDetails";

        /// <summary>
        /// Stored Procedure Name for SaveImportLogDetailsRollBack.
        /// </summary>
        private const string SAVEIMPORTLOGDETAILSROLLBACK = "logs.SaveImportLogDetailsRollBack";

        /// <summary>
        /// Stored Procedure Name for GetImportLogDetails.
        /// </summary>
        private const string GETIMPORTLOGDETAILS = "logs.GetImportLogDetails";

        /// <summary>
        /// Stored Procedure Name for RestoreImportLog.
        /// </summary>
        private const string RESTOREIMPORTLOG = "logs.RestoreImportLog";

        /// <summary>
        /// Stored Procedure Name for Get Export Details.
        /// </summary>
        private const string GETEXPORTDETAILS = "logs.GetExportDetails";

        /// <summary>
        /// Stored Procedure Name for Get Export Details Count.
        /// </summary>
        private const string GETEXPORTDETAILSCOUNT = "logs.GetExportDetailsCounts";

        /// <summary>
        /// Stored Procedure Name for Get Export Category Hierarchy.
        /// </summary>
        private const string GETEXPORTCATEGORYHIERARCHY = "logs.GetExportCategoryHierarchy";

        /// <summary>
        /// Stored Procedure Name for Get Products By Categories.
        /// </summary>
        private const string GETEXPORTPRODUCTS = "logs.GetExportProductsByCategories";


        /// <summary>
        /// Stored Procedure Name for Get Applicable Attributes of category.
        /// </summary>
        private const string GETEXPORTATTRIBUTEFORSELECTEDCATEGORY = "logs.GetExportAttributeForSelectedCategory";

        #region "Class Level Declaration"
        
        /// <summary>
        /// class level hidden DBManager object for managing database
        /// </summary>
        private DBManager objManager;

        /// <summary>
        /// class level hidden AWSManager object for managing dynamo db
        /// </summary>
        private AWSManager objAwsBatch;

        /// <summary>
        /// Hash Table for passing Command Parameters
        /// </summary>
        private Hashtable objTable;
        
        #endregion
        #region Methods
        #region "Import Public Methods"
        public DataSet GetAllAttributesForIMPORT()
        {
            // The field is assigned inside a using block, so every call opens its own DBManager
            // and disposes it when the block exits, including when the query throws.
            using (objManager = new DBManager(Application.Web))
            {
                return objManager.ExecuteQuery(GETALLATTRIBUTESFORIMPORT);
            }
        }
        #endregion

        /// <summary>
        /// Gets all attribute values of category.
        /// </summary>
        /// <param name="objCategoryxml">object of categoryXml</param>
        /// <param name="objProductxml">otbject of productXml</param>
        /// <param name="objProdAttrxml">object of productAttribute value</param>
        /// <param name="objCatAttrxml">object of category attribute value</param>
        /// <param name="userID">value of userID</param>
        /// <param name="impObjModule">object of module name</param>
        /// <param name="impObjSupplier">object of supplier name</param>
        /// <returns></returns>
        public DataSet FinalImport(string objCategoryxml, string objProductxml, string objProdAttrxml, string objCatAttrxml, int userID,string impObjModule,string impObjSupplier)
        {
            using (objManager = new DBManager(Application.Web))
            {
                objTable = new Hashtable();
                // Hashtable.Add throws ArgumentException on a duplicate key, so each procedure
                // parameter name may be added only once per call.
                objTable.Add("@CategoryXml", objCategoryxml);
                objTable.Add("@ProductXml", objProductxml);
                objTable.Add("@ProductAttrValues", objProdAttrxml);
                objTable.Add("@SupplierXml", impObjSupplier);
                objTable.Add("@CategoryAttrValues", objCatAttrxml);
                objTable.Add("@Scopemodule", impObjModule);
                // The parameters go to the procedure by name, so the order of these Add calls does
                // not affect the call.
                objTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(FINALIMPORT, objTable);
            }
        }

        /// <summary>
        /// Save Import Log Details
        /// </summary>
        /// <param name="strImportSetting">Import Setting in Json Format <string>object of importSetting</string></param>
        /// <returns>Returns Import ID</returns>
        public int SaveImportLogDetails(string strImportSetting)
        {
            ////Declare local variable
            Hashtable objTable;
            object objresult;
            int intResult;

            using (objManager = new DBManager(Application.Web))
            {
                objTable = new Hashtable();
                objTable.Add("@ImportDetails", strImportSetting);
            
                // ExecuteScalar takes the first column of the first row that the procedure
                // returns, and that value is converted to the import ID.
                objresult = objManager.ExecuteScalar(SAVEIMPORTLOGDETAILS, objTable);

            // The returned ID comes from Utility.ToInt and not from a direct cast.
            intResult = Utility.ToInt(objresult);

            return intResult;
            }
        }

        #region Amazon DynamoDB Operations................

        

        /// <summary>
        /// Generic BatchWrite
        /// </summary>
        /// <param name="arrItems">T:Type of model in AWS structure&gt;.</param>
        public void SaveBatchWriteItem<T>(T[] arrItems)
        {
            // Generic batch write; each element of arrItems is handed to AWSManager.BatchWrite,
            // and the manager is disposed when the call ends.
            using (objAwsBatch = new AWSManager())
            {
            objAwsBatch.BatchWrite(arrItems);
            }
        }
        #endregion

        #region Amazone DynamoDB Operation for Undo Import .....

        /// <summary>
        /// Amazon DynamoDb operation for undo (BatchWrite function used to Undo)
        /// </summary>
        /// <param name="lstWriteRequest">Request List <string>object of writeRequest</string></param>
        public void SavBatchWriteItem(List<WriteRequest> lstWriteRequest)
        {
            // Undo path: the caller builds the WriteRequest list itself, and this method passes it
            // to BatchWrite unchanged.
            using (objAwsBatch = new AWSManager())
            {
                objAwsBatch.BatchWrite(lstWriteRequest);
            }
        }

        #endregion

        /// <summary>
        ///Get Import Log Details
        /// </summary>
        /// <param name="objPage"><PagingSorting></param>
        /// <param name="userID"></param>
        /// <returns>Returns Import Log Details</returns>
        public DataSet GetImportLogDetails(PageingSorting objPage, int userID,string filter)
        {
            //// Hold parameters
            Hashtable objTable;

            using (objManager = new DBManager(Application.Web))
            {
            objTable = new Hashtable();
            // Paging and sort values come straight from objPage; the procedure applies the page
            // index and page size.
            objTable.Add("@PageIndex", objPage.Index);
            objTable.Add("@RecordPerPage", objPage.RecordPerPage);
            objTable.Add("@OrderByCol", objPage.OrderBy);
            objTable.Add("@IsAsc", objPage.Direction);
            objTable.Add("@UserID", userID);
            // The filter string is passed as a single parameter, and the procedure interprets it.
            objTable.Add("@Filter", filter);

            return objManager.ExecuteQuery(GETIMPORTLOGDETAILS, objTable);
            }
        }


        /// <summary>
        /// Marks the import log for the given process ID as rolled back; the return value is
        /// whatever ExecuteNoQuery reports.
        /// </summary>
        public int SaveImportLogDetailsRollBack(string processID)
        {
            //// Hold parameters
            Hashtable objTable;

            using (objManager = new DBManager(Application.Web))
            {
            objTable = new Hashtable();
            objTable.Add("@processID", processID);
            return objManager.ExecuteNoQuery(SAVEIMPORTLOGDETAILSROLLBACK, objTable);
        }
        }
        /// <summary>
        /// save Solr values
        /// </summary>
        /// <typeparam name="T">cegory</typeparam>
        /// <param name="arrImportLogSolr">Array of items</param>
        public void SaveSolrItem<T>(T[] arrImportLogSolr)
        {
            // Adds every item to the Solr core for T in one call; T selects which SolrManager
            // instance is used.
            SolrManager<T>.Instances.AddRange(arrImportLogSolr);
        }

        /// <summary>
        /// Get Import Log details from solr
        /// </summary>
        /// <typeparam name="T">type</typeparam>
        /// <param name="solrQuery">solr query</param>
        /// <returns>listed array</returns>
        public T[] GetImportLogFromSolr<T>(SolrQuery solrQuery)
        {
            SolrQueryResults<T> lstRes = null;
            // The result array comes back from Query, while lstRes carries the full result
            // metadata, which this method does not use.
            return SolrManager<T>.Instances.Query(ref lstRes, solrQuery);
        }
        /// <summary>
        /// Get the type of query from solr structure
        /// </summary>
        /// <typeparam name="T">Type of solr model</typeparam>
        /// <param name="solrQuery">Name of the query</param>
        /// <returns>query from solr</returns>
        public T[] GetImportLogFromSolrMultiCretria<T>(ISolrQuery solrQuery)
        {
            // Takes ISolrQuery rather than SolrQuery, so combined criteria built from several
            // queries can be passed in.
            SolrQueryResults<T> lstRes = null;
            return SolrManager<T>.Instances.Query(ref lstRes, solrQuery);
        }

        /// <summary>
        /// restore the time when the user wants by a click
        /// </summary>
        /// <param name="xmlProduct">text for xml import</param>
        /// <param name="xmlCategory">text for xml import</param>
        /// <returns>error count anf rows returned value</returns>
        public int RestoreImportLog(string xmlProduct, string xmlCategory)
        {
            ////Declare Table for passing parameter
            Hashtable objTable;

            object objResult;
            int intResult;

            using (objManager = new DBManager(Application.Web))
            {
            objTable = new Hashtable();
            // A null XML argument is sent as DBNull.Value so the procedure receives SQL NULL
            // rather than a null reference; an empty string is passed unchanged.
            objTable.Add("@pro", xmlProduct == null ? (object)DBNull.Value : xmlProduct);
            objTable.Add("@cat", xmlCategory == null ? (object)DBNull.Value : xmlCategory);

            // The value from ExecuteNoQuery goes through Utility.ToInt before it is returned.
            objResult = objManager.ExecuteNoQuery(RESTOREIMPORTLOG, objTable);
            intResult = Utility.ToInt(objResult);

                return intResult;
            }
        }

        /// <summary>
        /// Returns one page of matching documents and, through resultCount, the total number of
        /// matches, so callers can size a pager from a single query.
        /// </summary>
        public T[] GetImportLogDetailsFromSolr<T>(ISolrQuery solrQuery, QueryOptions queryOptions, out int resultCount)
        {
            // Query fills lstRes through the ref argument, so it starts as null and is read only
            // after the call returns.
            SolrQueryResults<T> lstRes = null;
            // resultCount is set before the query so the out parameter is assigned even if Query
            // throws.
            resultCount = 0;
            T[] categories = SolrManager<T>.Instances.Query(ref lstRes, solrQuery, null, queryOptions);
            // NumFound is the total number of matching documents across all pages, not the length
            // of the returned array; with 240 matches and 20 rows per page, categories holds 20
            // items while resultCount is 240.
            resultCount = lstRes.NumFound;
            return categories;
        }

        /// <summary>
        /// Updates one field of the document identified by uniqueID in the core for T, without
        /// resending the whole document.
        /// </summary>
        public void UpdateSolrField<T>(string fieldName, string uniqueID, object value)
        {
            SolrManager<T>.Instances.UpdateSolrField<T>(fieldName, uniqueID, value);
        }

        /// <summary>
        /// Get Export Details 
        /// </summary>
        /// <param name="categoryXML">Category XML</param>
        /// <param name="attrbuteXML">Attribute XML</param>
        /// <returns>Data Set with Record after applying filetr Criteria</returns>
        public DataSet GetExportDetails(string categoryXML, string attrbuteXML)
        {
            //// Hold parameters
            Hashtable objTable;

            using (objManager = new DBManager(Application.Web))
            {
            objTable = new Hashtable();
            // Same null-to-DBNull mapping as the other export calls, so all four export procedures
            // get the same @cat and @att pair for the same arguments.
            objTable.Add("@cat", categoryXML == null ? (object)DBNull.Value : categoryXML);
            objTable.Add("@att", attrbuteXML == null ? (object)DBNull.Value : attrbuteXML);

            return objManager.ExecuteQuery(GETEXPORTDETAILS, objTable);
            }
        }
        /// <summary>
        /// Get Export Category Hierarchy
        /// </summary>
        /// <param name="categoryXML">Category XML</param>
        /// <param name="attrbuteXML">Attribute XML</param>
        /// <returns>Data Set with Record after applying filetr Criteria</returns>
        public DataSet GetExportCategoryHierarchy(string categoryXML, string attrbuteXML)
        {
            //// Hold parameters
            Hashtable objTable;
            using (objManager = new DBManager(Application.Web))
            {
            objTable = new Hashtable();
            objTable.Add("@cat", categoryXML == null ? (object)DBNull.Value : categoryXML);
            objTable.Add("@att", attrbuteXML == null ? (object)DBNull.Value : attrbuteXML);

            return objManager.ExecuteQuery(GETEXPORTCATEGORYHIERARCHY, objTable);
            }
        }

        /// <summary>
        /// Get Count of Export Details 
        /// </summary>
        /// <param name="categoryXML">Category XML</param>
        /// <param name="attrbuteXML">Attribute XML</param>
        /// <returns>Data Set with Record after applying filetr Criteria</returns>
        public DataSet GetExportDetailCount(string categoryXML, string attrbuteXML)
        {
            //// Hold parameters
            Hashtable objTable;
            using (objManager = new DBManager(Application.Web))
            {
                objTable = new Hashtable();
            objTable.Add("@cat", categoryXML == null ? (object)DBNull.Value : categoryXML);
            objTable.Add("@att", attrbuteXML == null ? (object)DBNull.Value : attrbuteXML);

            return objManager.ExecuteQuery(GETEXPORTDETAILSCOUNT, objTable);
            }
        }


        /// <summary>
        ///get categories for export
        /// </summary>
        /// <param name="categoryXML">categrythrough xml</param>
        /// <param name="attrbuteXML">attribute</param>
        /// <returns>ecport product attribute</returns>
        public DataSet GetExportProducts(string categoryXML, string attrbuteXML)
        {
            //// Hold parameters
            Hashtable objTable;

            using (objManager = new DBManager(Application.Web))
            {
            objTable = new Hashtable();
            objTable.Add("@cat", categoryXML == null ? (object)DBNull.Value : categoryXML);
            objTable.Add("@att", attrbuteXML == null ? (object)DBNull.Value : attrbuteXML);

            return objManager.ExecuteQuery(GETEXPORTPRODUCTS, objTable);
            }
        }


        /// <summary>
        /// Takes only the category XML, because the applicable attributes depend on the selected
        /// categories alone.
        /// </summary>
        public DataSet GetExportAttributesForSelectedCategory(string categoryXML)
        {
            //// Hold parameters
            Hashtable objTable;
            using (objManager = new DBManager(Application.Web))
            {
            objTable = new Hashtable();
            objTable.Add("@cat", categoryXML == null ? (object)DBNull.Value : categoryXML);

            return objManager.ExecuteQuery(GETEXPORTATTRIBUTEFORSELECTEDCATEGORY, objTable);
        }
        }
        
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the database manager if one is still held, and clears the parameter table and
        /// AWS manager references.
        /// </summary>
        public void Dispose()
        {
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            // Setting objTable to null only drops the reference, because Hashtable holds no
            // unmanaged resources.
            if (objTable != null)
            {
                objTable = null;
            }
            if (objAwsBatch != null)
            {
                objAwsBatch = null;
            }

        }

        #endregion
    }
}
