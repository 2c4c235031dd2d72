/*
 * Runs the eseller post procedures: a paged, sorted and filtered list, SaveandUpdatePost from an
 * XML string, fetch by id, active-flag change, delete and sort order from XML. Each method opens a
 * new DBManager for DL.Application.ADMIN in a using block, builds a fresh Hashtable of @-named
 * parameters and returns the DataSet from ExecuteQuery. Post does not implement IDisposable,
 * unlike Page and Permission. The using blocks dispose each manager, and the two fields keep only
 * the latest call's references.
 */
using System;
using System.Linq;
using System.Data;

using RenreBex.DL;

namespace RenreBex.DAL
{
    public class Post
    {
        #region Constants

        private const string GETALLPOST = "eseller.GetAllPost";        
        private const string ISACTIVEPOST = "eseller.PostIsActiveStatus";
        private const string GETPOSTBYID = "eseller.GetPostByID";
        private const string SAVEANDUPDATEPOST = "eseller.SaveandUpdatePost";        
        private const string POSTISACTIVESTATUS = "eseller.PostIsActiveStatus";
        private const string DELETEPOST = "eseller.DeletePost";
        private const string POSTSORTORDER = "eseller.PostSortorder";
        #endregion

        #region private members

        /// <summary>
        /// Overwritten by each call; with no Dispose method on Post, nothing else clears them.
        /// </summary>
        private DL.DBManager objManager;
        private System.Collections.Hashtable objectTable;
        
        #endregion

        #region Methods

        public DataSet GetAllPost(RenreBex.BO.PageingSorting objPageSort,int userId, string filter,int typeId,int postTypeId)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objectTable = new System.Collections.Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@typeId", typeId);
                objectTable.Add("@postTypeId", postTypeId);
                
                return objManager.ExecuteQuery(GETALLPOST, objectTable);
            }
        }

        public DataSet SaveandUpdatePost(string objxml, int UserID)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objectTable = new System.Collections.Hashtable();
                objectTable.Add("@Postxml", objxml);
                objectTable.Add("@UserId", UserID);
                return objManager.ExecuteQuery(SAVEANDUPDATEPOST, objectTable);
            }
        }

        /// <summary>
        /// Sends the requesting user's id along with the post id.
        /// </summary>
        public DataSet GetPostByID(int postID,int userId)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objectTable = new System.Collections.Hashtable();
                objectTable.Add("@PostID", postID);
                objectTable.Add("@UserId", userId);

                return objManager.ExecuteQuery(GETPOSTBYID, objectTable);
            }
        }

        public DataSet PostIsActiveStatus(int PostId,int userId,bool IsActive)
        {
           
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objectTable = new System.Collections.Hashtable();
                objectTable.Add("@id", PostId);
                objectTable.Add("@UserId", userId);               
                objectTable.Add("@IsActive", IsActive);
                
                return objManager.ExecuteQuery(ISACTIVEPOST, objectTable);
            }
        }

        /// <summary>
        /// Only the post id goes out; no acting user is sent, unlike PostIsActiveStatus.
        /// </summary>
        public DataSet DeletePost(int PostID)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objectTable = new System.Collections.Hashtable();
                objectTable.Add("@PostID", PostID);

                return objManager.ExecuteQuery(DELETEPOST, objectTable);
            }
        }

        public DataSet PostSortorder(string objxml)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objectTable = new System.Collections.Hashtable();
                objectTable.Add("@PostID", objxml);
                return objManager.ExecuteQuery(POSTSORTORDER, objectTable);
            }
        }

        #endregion

       
    }
}
