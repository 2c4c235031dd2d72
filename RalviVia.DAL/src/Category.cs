using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO;
using RenreBex.DL;
using System.Data;
using System.Collections;
namespace RalviVia.DAL
{
    /// <summary>
    /// To Manage Category
    /// </summary>
    public class Category
    {
        #region Constants
        /// <summary>
        /// Constant variable stores stored procedure name to get category   hierarchy
        /// </summary>
  private const string GETCATEGORYHIERARCHY="core.GetCategoryHierarchy";

         /// <summary>
        /// Constant variable stores stored procedure name to get category products by parent ID
        /// </summary>
  private const string GETCATEGORYBYPARENTID = "eseller.GetCategoryByParentId";
        /// <summary>
        /// Constant variable stores stored procedure name to get category products
        /// </summary>
  private const string GETPRODUCTSBYCATEGORYID="eseller.GetProductsbyCategoryId";

    /// <summary>
    /// This is the procedure behind GetCategoryListAndProductListbyId, which reads category data
    /// and list data by id in one call.
    /// </summary>
    private const string GETCATEGORYLISTANDPRODUCTLISTBYLISTID= "eseller.GetCategoryListAndProductListbyId";

  /// <summary>
  /// Constant variable stores stored procedure name to get category hierarchy
  /// </summary>
  private const string B2BGETCATEGORYHIERARCHY = "[eseller].[B2B.GetCategoryHierarchy]";

    /// <summary>
  /// Constant variable stores stored procedure name to get category products by parent ID
  /// </summary>
  private const string USERGETCATEGORYBYPARENTID = "eseller.GetCategoryByParentId";

  /// <summary>
  /// Constant variable stores stored procedure name to get all category
  /// </summary>
  private const string GETALLCATEGORY = "core.GetAllCategory";
  #endregion

  #region Variables
  DBManager objManager;
  DapperManager objDapManager;
  Hashtable objTable;
  #endregion

  #region Method to get category hierarchy
        /// <summary>
        /// Method to get data set for  category hierarchy
        /// </summary>
        /// <param name="shopperId">To get shopperId</param>
        /// <returns>Returns data set containing data</returns>
  public  DataSet GetCategoryHierarchy(int shopperId)
        {
            // A new DBManager is created for each call and disposed when the using block ends,
            // even when the return runs from inside it. The returned DataSet is an in-memory
            // object, so callers can still read it after the manager is gone.
            using(objManager = new DBManager())
            {
            // A fresh Hashtable is created on every call so that keys from an earlier call are
            // never carried over. Hashtable.Add throws ArgumentException if the same key is added
            // twice within one call.
            objTable = new Hashtable();
            // Each key is written with its leading "@" as the parameter name of the stored
            // procedure. Renaming a key here means renaming the matching parameter in the
            // procedure.
            objTable.Add("@shopperId", shopperId);
                DataSet categoryHierarchy = objManager.ExecuteQuery(GETCATEGORYHIERARCHY, objTable);
                return categoryHierarchy;
            }
        }
        #endregion
        #region Method to get category products
        /// <summary>
        /// Method to get data set for category products
        /// </summary>
        /// <param name="categoryId">To get parent category id</param>
        /// <returns>Returns data set containing data</returns>

  public DataSet GetSubCategoryProducts(int categoryId, int shopperId)
        {
            using(objManager = new DBManager())
            {
            objTable = new Hashtable();
            // Only the parent category id is sent to the procedure, and shopperId is not placed in
            // the table. This procedure and its parameter are the same ones GetCategoryByParentId
            // uses.
            objTable.Add("@ParentCategoryID", categoryId);
            DataSet categoryProducts = objManager.ExecuteQuery(GETCATEGORYBYPARENTID, objTable);
            return categoryProducts;
            }
        }
        /// <summary>
        /// Method to get category products
        /// </summary>
        /// <param name="categoryId">Gets catgeory id of category</param>
        /// <returns>Returns dataset containing product data</returns>

        public DataSet GetCategoryProducts(int categoryId, int shopperId, PageingSorting objSort)
        {
            // objSort is read directly, so a null value throws NullReferenceException before any
            // query runs.
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@categoryId", categoryId);
                objTable.Add("@shopperId", shopperId);
                // The paging and sorting values are passed through exactly as given, so their
                // range and meaning are whatever the procedure defines. Hashtable keeps no
                // insertion order, so the order of these Add calls carries no meaning.
                objTable.Add("@PageIndex", objSort.Index);
                objTable.Add("@RecordPerPage", objSort.RecordPerPage);
                objTable.Add("@OrderByCol", objSort.OrderBy);
                objTable.Add("@IsAsc", objSort.Direction);
                DataSet categoryProducts = objManager.ExecuteQuery(GETPRODUCTSBYCATEGORYID, objTable);
        return categoryProducts;
            }
        }

        #endregion
        /// <summary>
        /// Method to get category products and product list for category page
        /// </summary>
        /// <param name="categoryId">Get category Id</param>
        /// <param name="listId">Get List id</param>
        /// <returns>Returns data set containing category products and product list for category page</returns>
        public DataSet GetCategoryListAndProductListbyId(int categoryId, int listId)
        {
            // Both ids go to one procedure, which returns the category data and the list data
            // together in a single DataSet.
            using (objManager = new DBManager())   
            {
                objTable = new Hashtable();
                objTable.Add("@CategoryId", categoryId);
                objTable.Add("@ListId", listId);
                DataSet dsCategoryListAndProductList = objManager.ExecuteQuery(GETCATEGORYLISTANDPRODUCTLISTBYLISTID, objTable);
                return dsCategoryListAndProductList;
            }
        }
            #region Method to get category hierarchy
        /// <summary>
        /// Method to get data set for B2B category hierarchy
        /// </summary>
        /// <param name="shopperId">To get shopperId</param>
        /// <returns>Returns dataset containing B2B category hierarchy </returns>
        public DataSet B2BGetCategoryHierarchy(int shopperId)
        {
            // This method follows the same steps as GetCategoryHierarchy with the same
            // "@shopperId" parameter but calls the B2B hierarchy procedure.
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@shopperId", shopperId);
                // The procedure name carries a dot inside its own identifier, so the brackets make
                // SQL Server read "B2B.GetCategoryHierarchy" as one name within the eseller
                // schema.
                DataSet categoryHierarchy = objManager.ExecuteQuery(B2BGETCATEGORYHIERARCHY, objTable);

                return categoryHierarchy;
            }
        }
        #endregion

        #region Method to get category for user page
        /// <summary>
        /// Method to get data set for category  products for user page
        /// </summary>
        /// <param name="ParentId">To get ParentId of product</param>
        /// <returns>Returns data set containing data</returns>

        public DataSet GetCategoryByParentId(int ParentId)
        {
            // This method calls the same procedure with the same "@ParentCategoryID" key as
            // GetSubCategoryProducts, so both methods return the same rows for the same id.
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ParentCategoryID", ParentId);
                DataSet categoryProducts = objManager.ExecuteQuery(GETCATEGORYBYPARENTID, objTable);
                
                return categoryProducts;
            }
        }
        #endregion

        #region Method to get all category
        /// <summary>
        /// Method to get data set  for all the category and sub category
        /// </summary>
        /// <returns>Returns data set containing all category data</returns>

        public DataSet B2BGetAllCategory()
        {
            using (objManager = new DBManager())
            {
                // This overload of ExecuteQuery takes no parameter table, because the procedure
                // for all categories takes no input.
                DataSet categoryProducts = objManager.ExecuteQuery(GETALLCATEGORY);

                return categoryProducts;
            }
        }
        #endregion
  }

}
