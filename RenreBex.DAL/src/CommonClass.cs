/*
 * Wraps the dashboard database calls and one email-template lookup by configuration setting. Each
 * method opens a new DBManager for Application.RenreBex in a using block, puts its arguments into
 * a fresh Hashtable keyed by parameter name, runs one of the command-name constants through
 * ExecuteQuery and returns the DataSet. The two fields are shared by all methods and overwritten
 * on each call, and Dispose clears them.
 */
#region Using Inbuilt Namespace
using System;
using System.Collections;
using System.Data;
using RenreBex.BO;
using RenreBex.DL;
#endregion 

namespace RenreBex.DAL
{
    public class CommonClass : IDisposable
    {
        #region Variables
        /// <summary>
        /// Overwritten by each method; once the using block ends it refers to that call's disposed
        /// manager until Dispose clears it.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Replaced with a new Hashtable at the start of every method, so keys from earlier calls
        /// never collide in Hashtable.Add.
        /// </summary>
        Hashtable objTable;

        #endregion 

        #region Constants
        // Dashboard
        private const string GETDASHBOARDBYUSERID = "core.GetDashboardByUserID";
        /// <summary>
        /// Names are passed unchanged to ExecuteQuery; all but the last carry the core prefix.
        /// </summary>
        private const string GETDISASSOCIATEDDASHBOARDITEMSBYUSERID = "core.GetDisassociatedDashBoardItemsByUserID";
        private const string SAVEDASHBOARDITEMS = "core.SaveDashBoardItems";
        private const string DELETEDASHBOARDITEMS = "core.DeleteDashBoardItems";
        /// <summary>
        /// The only command here with the eseller prefix.
        /// </summary>
        private const string GETEMAILTEMPLATEBYCONFIGSETTINGS = "eseller.GetEmailTemplatebyConfigSettings";
        #endregion
        #region Methods

        /// <summary>
        /// Get Dashboard By UserID
        /// </summary>
        /// <param name="userID">User ID</param>
        public DataSet GetDashboardByUserID(int userID)
        {
            // Declared outside the using block so the DataSet, which keeps its tables without a
            // connection, can be returned after the manager is disposed.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@userID", userID);
                ds = objManager.ExecuteQuery(GETDASHBOARDBYUSERID, objTable);
            }
            return ds;
        }

        /// <summary>
        /// Get Disassociated Dash Board Items By UserID
        /// </summary>
        /// <param name="userID">User ID</param>
        public DataSet GetDisassociatedDashBoardItemsByUserID(int userID)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@userID", userID);
                ds = objManager.ExecuteQuery(GETDISASSOCIATEDDASHBOARDITEMSBYUSERID, objTable);
            }
            return ds;
        }

        /// <summary>
        /// Save Dashboard Items
        /// </summary>
        /// <param name="userID">User ID</param>
        /// <param name="itemID">Item ID</param>
        /// <param name="position">Position</param>
        public DataSet SaveDashBoardItems(int userID, int itemID, int position)
        {
            // Worked example: userID 7, itemID 12 and position 3 give @userID=7, @itemID=12,
            // @position=3; position is passed as given with no range check here.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@userID", userID);
                objTable.Add("@itemID", itemID);
                objTable.Add("@position", position);
                ds = objManager.ExecuteQuery(SAVEDASHBOARDITEMS, objTable);
            }
            return ds;
        }

        /// <summary>
        /// Delete Dash Board Items
        /// </summary>
        /// <param name="id">Item ID</param>
        /// <param name="userID">User ID</param>
        public DataSet DeleteDashBoardItems(int id, int userID)
        {
            // id is the dashboard item and is sent as @id, paired with @userID.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@id", id);
                objTable.Add("@userID", userID);
                ds = objManager.ExecuteQuery(DELETEDASHBOARDITEMS, objTable);
            }
            return ds;
        }

        /// <summary>
        /// Dispose() Method
        /// </summary>
        public void Dispose()
        {
            // Calls Dispose on the manager the field still references and then clears it, so a
            // second call finds null and skips both blocks.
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

        public DataSet GetEmailTemplatebyConfigSettings(string TemplateType, int userId)
        {
            DataSet objTemplate;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objTable = new Hashtable();
                objTable.Add("@TemplateTyepe", TemplateType);
                objTable.Add("@UserId", userId);
                objTemplate = objManager.ExecuteQuery(GETEMAILTEMPLATEBYCONFIGSETTINGS, objTable);
            }
            return objTemplate;
        }
        #endregion
    }
}
