using System;
using System.Linq;
using RenreBex.DL;
using System.Data;
using System.Collections;
using RenreBex.BO;

namespace RenreBex.DAL
{
    /// <summary>
    /// Stateless apart from the manager and parameter table, which every method replaces on each
    /// call, so one instance must not be shared by concurrent callers.
    /// </summary>
    public class PostType
    {
        #region Private Fields

        private const string GETALLPOSTTYPE = "eseller.GetAllPostType";
        private const string GETPOSTTYPEBYID = "eseller.GetPostTypebyid";
        private const string DELETEPOSTTYPE = "eseller.DeletePostType";
        private const string ISACTIVEPOSTTTYPE = "eseller.PostTypeIsActiveStatus";
        private const string SAVEANDUPDATEPOSTTYPE = "eseller.SaveAndUpdatePostType";
        private const string GETALLPOSTTYPEFORDDL = "eseller.GetAllPostTypeForDDL";
        private const string SAVEANDUPDATEPOSTTYPEHTMLFORM = "eseller.SaveAndUpdatePostTypeHtmlForm";
        private DBManager objManager;
        private Hashtable objectTable;
        #endregion

        #region Public Methods

        /// <summary>
        /// Method to get all post type
        /// </summary>
        /// <param name="objPageSort">object of PageingSorting class having page index,record per page, sorting column field and direction</param>
        /// <returns>object of sqldataset</returns>
        public DataSet GetallPostType(PageingSorting objPageSort, int userId, string filter)
        {
            // The manager is disposed when the block ends, so the DataSet is returned without an
            // open connection behind it.
            using (objManager = new DBManager(Application.eSeller))
            {
                // A fresh table per call keeps parameters from an earlier call from being sent to
                // this procedure.
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                // Parameter names must match the stored procedure's exactly; Hashtable.Add throws
                // on a duplicate key.
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                // The filter text goes to the procedure as a parameter value, not spliced into SQL
                // here.
                objectTable.Add("@Filter", filter);

                return objManager.ExecuteQuery(GETALLPOSTTYPE, objectTable);
            }
        }
        
        /// <summary>
        /// Method to get post type by id
        /// </summary>
        /// <param name="postID">integer number as post id</param>
        /// <returns>object of sqldataset</returns>
        public DataSet GetPostTypeByID(int postID,int userId)
        {
            using (objManager = new DBManager(Application.eSeller))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PostID", postID);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETPOSTTYPEBYID, objectTable);
            }
        }

        /// <summary>
        /// Method to delete post type by id
        /// </summary>
        /// <param name="PostID">integer number as post id</param>
        /// <returns>object of sqldataset</returns>
        public DataSet DeletePostType(int PostID)
        {
            // Unlike the other calls, delete sends no user id, so any scoping by user rests on the
            // procedure alone.
            using (objManager = new DBManager(Application.eSeller))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PostID", PostID);
                return objManager.ExecuteQuery(DELETEPOSTTYPE, objectTable);
            }
        }

        /// <summary>
        /// Method is use to make post type active or deactive
        /// </summary>
        /// <param name="PostId">integer type object to pass post id</param>
        /// <param name="IsActive">boolean type object to make post type active or deactive</param>
        /// <returns>object of sqldataset</returns>
        public DataSet PostTypeIsActiveStatus(int PostId, int userId, bool IsActive)
        {
            using (objManager = new DBManager(Application.eSeller))
            {
                objectTable = new Hashtable();
                // This procedure takes the id as "@id", not "@PostID" as the fetch and delete
                // calls do.
                objectTable.Add("@id", PostId);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@IsActive", IsActive);
                return objManager.ExecuteQuery(ISACTIVEPOSTTTYPE, objectTable);
            }
        }

        /// <summary>
        /// Method to save And Update Post Type 
        /// </summary>
        /// <param name="objPostType">Object of Post Type Class to pass parameter </param>
        /// <returns>object of sqldataset</returns>
        public DataSet SaveAndUpdatePostType(string objPostType,int userId)
        {
            using (objManager = new DBManager(Application.eSeller))
            {
                objectTable = new Hashtable();
                // The XML string is passed through unchecked; the procedure decides from its
                // content whether to insert or update.
                objectTable.Add("@posttypexml", objPostType);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEPOSTTYPE, objectTable);
            }
        }

        /// <summary>
        /// Method to get all post type for drop down list view
        /// </summary>
        /// <returns>object of sqldataset</returns>
        public DataSet GetAllPostTypeForDDL()
        {
            // No parameters are sent, so the dropdown list is the same for every user.
            using (objManager = new DBManager(Application.eSeller))
            {
                return objManager.ExecuteQuery(GETALLPOSTTYPEFORDDL);
            }
        }
        #endregion
    }
}
