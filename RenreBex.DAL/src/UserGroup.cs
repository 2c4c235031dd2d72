/*
 * Wraps named database commands for user groups, user-to-group and user-to-role assignments,
 * single users and user lists, one command per method. Every method opens a new DBManager on
 * Application.Table inside a using block and stores it in the shared objManager field. It then
 * fills a fresh Hashtable in objTable with parameter names and values and runs one command.
 * Methods returning a DataSet use ExecuteQuery; the three string-returning methods use
 * ExecuteScalar converted to a string. No method reads state left by another, so calls can come in
 * any order, but each call overwrites both fields.
 */
using System;
using System.Data;
using System.Collections;
using RenreBex.DL;
using RenreBex.BO;
namespace RenreBex.DAL
{
    public class UserGroup : IDisposable
    {
        #region "Local Variable"
        /// <summary>
        /// Command names handed to DBManager; within this class each one is used by exactly one
        /// method, so changing a value here changes which database command that method runs.
        /// </summary>
        public const string GETUSERGROUP = "core.GetUserGroupInfo";
        public const string GETUSERGROUPLIST = "core.GetAllUserGroupList";
        public const string SAVEANDUPDATEUSERGROUPDETAILS = "core.SaveUserGroupDetails";
        public const string GETUSERLISTBYGROUPID = "core.GetUserListByUserGroupID";
        public const string GETALLUSERGROUPS = "core.GetAllUserGroups";
        public const string UPDATEUSERISACTIVESTATUS = "core.UpdateUserIsActiveStatus";
        public const string SAVEANDUPDATEUSERBYUSERGROUPID = "core.SaveandUpdateUserByUserGroupID";
        public const string SAVEANDUPDATEUSERBYUSERROLEID = "core.SaveandUpdateUserByUserRoleID";
        public const string DELETEUSERFROMUSERGROUP = "core.DeleteUserFromUserGroup";
        public const string UPDATEUSERGROUPISACTIVESTATUS = "core.UpdateUserGroupIsActiveStatus";
        public const string DELETEUSERGROUP = "core.DeleteUserGroup";
        public const string GETUSERINFO = "core.GetUserInfo";
        public const string SAVEUSERDETAILS = "core.SaveUserDetails";
        public const string GETALLUSERLIST = "core.GetAllUserList";
        public const string ISACTIVEUSERLIST = "core.GetAllUserIsActiveList";
        /// <summary>
        /// Holds the DBManager from the most recent call; the using block disposes it when that
        /// call returns, but the field keeps the reference until Dispose clears it.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Parameter map from the most recent call, keyed by the parameter names the command
        /// expects; each method replaces it with a new table, so values never carry over between
        /// calls.
        /// </summary>
        Hashtable objTable;
        #endregion
        /// <summary>
        /// Paging and sort settings are copied from objPage field by field, with the filter string
        /// and caller's user id alongside; Hashtable.Add throws on a repeated key, so each
        /// parameter name may appear only once.
        /// </summary>
        public DataSet GetAllUserGroupbyPaging(PageingSorting objPage, string filter, int userId)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@PageIndex", objPage.Index);
                objTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objTable.Add("@OrderByCol", objPage.OrderBy);
                objTable.Add("@IsAsc", objPage.Direction);
                objTable.Add("@Filter", filter);
                objTable.Add("@UserId", userId);
                // The return sits inside the using block, so the DataSet is produced before the
                // DBManager is disposed.
                return objManager.ExecuteQuery(GETUSERGROUPLIST, objTable);
            }
        }

        public DataSet GetUserGroupInfo(int ID, int userId)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@GroupID", ID);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETUSERGROUP, objTable);
            }
        }

        public DataSet SaveAndUpdateUserGroupDetails(string objUserGroupXml, int usergroupid, int userId)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserGroupDetails", objUserGroupXml);
                objTable.Add("@ID", usergroupid);
                objTable.Add("@UserID", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEUSERGROUPDETAILS, objTable);
            }
        }


        /// <summary>
        /// Sends the same five paging and filter parameters as GetAllUserGroupbyPaging, plus the
        /// group id whose members are listed.
        /// </summary>
        public DataSet GetUserListByGroupID(int usergroupid, PageingSorting objPage, int userid, string filter)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserGroupID", usergroupid);
                objTable.Add("@PageIndex", objPage.Index);
                objTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objTable.Add("@OrderByCol", objPage.OrderBy);
                objTable.Add("@IsAsc", objPage.Direction);
                objTable.Add("@Filter", filter);
                objTable.Add("@UserId", userid);
                return objManager.ExecuteQuery(GETUSERLISTBYGROUPID, objTable);
            }
        }

        public DataSet GetAllUserGroups(string filter,int userid)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                // The parameter name here is lower-case @filter, unlike @Filter in the paged
                // methods; keep whichever spelling the command expects.
                objTable.Add("@filter", filter);
                objTable.Add("@UserId", userid);
                return objManager.ExecuteQuery(GETALLUSERGROUPS, objTable);
            }
        }

        public DataSet UpdateUserIsActiveStatus(int userID, bool isActive)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", userID);
                // The flag is sent as an int: true becomes 1, false becomes 0.
                objTable.Add("@IsActive", isActive ? 1 : 0);
                return objManager.ExecuteQuery(UPDATEUSERISACTIVESTATUS, objTable);
            }
        }

        public string SaveandUpdateUserByUserGroupID(int userID,int usergroupid)
        {

            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", userID);
                objTable.Add("@UserGroupID", usergroupid);
                // ExecuteScalar's single value is converted with ToString; if the command returns
                // null, that call throws NullReferenceException instead of returning a string.
                return objManager.ExecuteScalar(SAVEANDUPDATEUSERBYUSERGROUPID, objTable).ToString();
            }
        }

        public string SaveandUpdateUserByUserRoleID(int userID, int userroleid)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", userID);
                // Same shape as the group assignment above, with the role id sent as @RoleID; the
                // same null rule applies to the scalar result.
                objTable.Add("@RoleID", userroleid);
                return objManager.ExecuteScalar(SAVEANDUPDATEUSERBYUSERROLEID, objTable).ToString();
            }
        }

        public DataSet DeleteUserFromUserGroup(int userID)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", userID);
                return objManager.ExecuteQuery(DELETEUSERFROMUSERGROUP, objTable);
            }
        }

        public string UpdateUserGroupIsActiveStatus(int userGroupid, bool isActive)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserGroupID", userGroupid);
                objTable.Add("@IsActive", isActive ? 1 : 0);
                // Uses the same 1/0 conversion as UpdateUserIsActiveStatus, but returns the scalar
                // as a string rather than a DataSet.
                return objManager.ExecuteScalar(UPDATEUSERGROUPISACTIVESTATUS, objTable).ToString();
            }
        }

        public DataSet DeleteUserGroup(int usergroupID, int UserId)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserGroupID", usergroupID);
                objTable.Add("@UserID", UserId);
                return objManager.ExecuteQuery(DELETEUSERGROUP, objTable);
            }
        }

        #region"SingleUser"
        public DataSet GetUserInfo(int userID)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", userID);
                return objManager.ExecuteQuery(GETUSERINFO, objTable);
            }
        }

        public DataSet SaveUserDetails(string objUserXml, int userId)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                // The user XML is sent under @UserGroupDetails, the same parameter name the group
                // save uses, alongside the caller's @UserID.
                objTable.Add("@UserGroupDetails", objUserXml);
                objTable.Add("@UserID", userId);
                return objManager.ExecuteQuery(SAVEUSERDETAILS, objTable);
            }
        }

        #endregion
        #region "All User "
        public DataSet GetAllUsers(PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLUSERLIST, objTable);
            }
        }

        public DataSet IsActiveStatusUserList(int UserListID, int userId, bool isActive)
        {
            using (objManager = new DBManager(Application.Table))
            {
                objTable = new Hashtable();
                objTable.Add("@id", UserListID);
                objTable.Add("@UserId", userId);
                // Unlike the other status updates, isActive is passed as a bool here rather than
                // converted to 1 or 0.
                objTable.Add("@IsActive", isActive);
                return objManager.ExecuteQuery(ISACTIVEUSERLIST, objTable);
            }
        }
        #endregion
        #region "Destructor"
        /// <summary>
        /// Disposes whichever DBManager the last call left in objManager, then nulls both fields; a
        /// second call does nothing because both fields are already null.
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
                // Only the reference is dropped; a Hashtable holds no resources that need
                // releasing.
                objTable = null;
            }
        }
        #endregion
    }
}
