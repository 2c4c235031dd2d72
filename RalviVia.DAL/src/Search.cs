namespace RalviVia.DAL
{
    #region Namespaces

    using System.Linq;
    using RenreBex.DL;
    using System.Data;
    using System.Collections;

    #endregion

    /// <summary>
    /// To Manage Search
    /// </summary>
    public class Search
    {
        #region Constants

         /// <summary>
         /// Constant variable stores stored procedure name to add search log details
         /// </summary>
        private const string ADDSEARCHLOGDETAILS = "solr.AddSearchLogDetails";

        #endregion

        #region  Variables
       
        DBManager objManager;
        Hashtable objTable;

        #endregion
        /// <summary>
        /// Method to get search products from search request
        /// </summary>
        /// <param name="searchProduct">Get products to search</param>
        /// <param name="ShopperId">Get shoper Id</param>
        /// <param name="filterQuery">Gets filteringquery</param>
        /// <returns>Returns data set containing search products</returns>
        public DataSet GetSearchproducts(string searchProduct, int ShopperId, string filterQuery)
        {
            // In spite of the method name, the procedure called here writes to the search log, and
            // its result set is returned as it stands.
            using(objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The search text and the filter query are strings and are passed unchanged, so
                // null or empty values reach the procedure as given.
                objTable.Add("@Searchtext", searchProduct);
                // The shopper id is logged as the person who ran the search.
                objTable.Add("@SearchedBy", ShopperId);
                objTable.Add("@FilterQuery", filterQuery);
                DataSet dsSearch = objManager.ExecuteQuery(ADDSEARCHLOGDETAILS, objTable);
                return dsSearch;
                
            }
        }

    }
}
