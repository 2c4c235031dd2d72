/*
 * Turns data-layer DataSet results for user groups and users into business objects, and turns
 * business objects into XML strings for the data layer to save. Each data-access method calls the
 * matching method on one shared data-layer UserGroup instance. It checks the returned DataSet with
 * Utility, then wraps rows in CDataRow before passing them to BO constructors. Paged reads expect
 * the page rows in the first table and the total count in the first cell of the second table.
 * Passwords go through P21_EncryptDecrypt: they are encrypted while a user is serialized for
 * saving and decrypted after a single user is loaded.
 */
using RenreBex.BO;
using RenreBex.Common;
using System;
using System.Data;
using System.Text;

namespace RenreBex.BLL
{
    public class UserGroup
    {
        /// <summary>
        /// Created with each BLL UserGroup instance and used by every data-access call in this
        /// class, so all calls made through one instance share the same data-layer object.
        /// </summary>
        private RenreBex.DAL.UserGroup objUserGroup = new RenreBex.DAL.UserGroup();

        #region UserGroup
        /// <summary>
        /// The returned grid is not null even when the DataSet check fails; in that case the caller
        /// gets a fresh CustomGrid that this method has not filled. Otherwise each row of the first
        /// table becomes a BO.UserGroup and TotalRecordCount is read from the second table. For
        /// example, a page of 10 rows out of 57 matching groups gives an array of length 10 and a
        /// count of 57.
        /// </summary>
        public CustomGrid GetAllUserGroupbyPaging(PageingSorting objPage, string filter, int userId)
        {
            CustomGrid objCustomGrid = new CustomGrid();
            DataSet ds = objUserGroup.GetAllUserGroupbyPaging(objPage, filter, userId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                objCustomGrid = new CustomGrid();
                int iCount = dt.Rows.Count;
                objCustomGrid.UserGroups = new BO.UserGroup[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    objCustomGrid.UserGroups[i] = new BO.UserGroup(new CDataRow(dt.Rows[i]));
                }
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
                
            }
            return objCustomGrid;
        }
        public BO.UserGroup GetUserGroupInfo(int ID, int userId)
        {
            BO.UserGroup objBOUserGroup = null;
            DataSet ds = objUserGroup.GetUserGroupInfo(ID, userId);
            // The first table is indexed before any check, so the DataSet must contain at least
            // one table. Only its first row is used, and null is returned when the check fails.
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dtUserGroup = ds.Tables[0];
                CDataRow cUserGroupRow = null;
                cUserGroupRow = new CDataRow(dtUserGroup.Rows[0]);
                objBOUserGroup = new BO.UserGroup(cUserGroupRow);
            }
            return objBOUserGroup;
        }

        /// <summary>
        /// Serializes the group to XML, sends it together with the group's ID, and returns a new
        /// BO.UserGroup holding only the ID from the first cell of the first result table. Returns
        /// null when the DataSet check fails.
        /// </summary>
        public RenreBex.BO.UserGroup SaveAndUpdateUserGroupDetails(BO.UserGroup dataUserGroup, int userId)
        {
            Guid generateId;
            generateId = default(Guid);
            generateId = System.Guid.NewGuid();
            string dataUserGroups = "";
            if (dataUserGroup != null)
            {
                dataUserGroups = SerializeUserGroupObjects(dataUserGroup, generateId);
            }
            BO.UserGroup objBOUserGroup = null;
            DataSet ds = objUserGroup.SaveAndUpdateUserGroupDetails(dataUserGroups, dataUserGroup.ID, userId);
            if (Utility.ValidateDataSet(ds))
            {
                objBOUserGroup = new BO.UserGroup()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])

                };

            }
            return objBOUserGroup;
        }

        public string SerializeUserGroupObjects(BO.UserGroup ObjUserGroup, Guid genereteId)
        {
            StringBuilder builder = new StringBuilder();
            // Name is escaped with SecurityElement.Escape so characters such as & and < cannot
            // break the XML. For ID 5, Name "A&B" and IsActive true, the result is
            // <UserGroup><ID>5</ID><Name>A&amp;B</Name><IsActive>1</IsActive></UserGroup>.
            builder.AppendFormat("<UserGroup>");
            builder.AppendFormat("<ID>{0}</ID>", ObjUserGroup.ID);
            builder.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(ObjUserGroup.Name));
            builder.AppendFormat("<IsActive>{0}</IsActive>", ObjUserGroup.IsActive == true ? 1 : 0);

            builder.AppendFormat("</UserGroup>");
            return builder.ToString();
        }
        #endregion

        #region Users In UserGroup
        /// <summary>
        /// Uses the same paging shape as GetAllUserGroupbyPaging, but only the first table is
        /// checked and its rows become BO.User. The second table is still read for the total, so it
        /// must be present whenever the first table passes the check.
        /// </summary>
        public CustomGrid GetUserListByGroupID(int usergroupid, PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid objCustomGrid = new CustomGrid();
            DataSet ds = objUserGroup.GetUserListByGroupID(usergroupid, objPageSort, userId, filter);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int iCount = dt.Rows.Count;
                BO.User[] ObjUserList = new BO.User[iCount];
                for (int i = 0; i < iCount; i++)
                {
                     ObjUserList[i] = new BO.User(new CDataRow(dt.Rows[i]));
                }
                objCustomGrid.UserList = ObjUserList;
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return objCustomGrid;
        }

        #endregion
        #region UserGroup
        /// <summary>
        /// This is an unpaged list, and it returns null rather than an empty array when the DataSet
        /// check fails, so callers need a null check.
        /// </summary>
        public BO.UserGroup[] GetAllUserGroups(string filter, int userid)
        {
            BO.UserGroup[] ObjUserGroups = null;
            DataSet ds = objUserGroup.GetAllUserGroups(filter, userid);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int iCount = dt.Rows.Count;
                ObjUserGroups = new BO.UserGroup[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    ObjUserGroups[i] = new BO.UserGroup(new CDataRow(dt.Rows[i]));
                }

            }
            return ObjUserGroups;
        }

        /// <summary>
        /// Passes the status change to the data layer and returns null; nothing the data layer
        /// produces is read here.
        /// </summary>
        public BO.User UpdateUserIsActiveStatus(int userId,bool isActive)
        {
            BO.User objUserListResult = null;
            objUserGroup.UpdateUserIsActiveStatus(userId,isActive);
            return objUserListResult;
        }
        /// <summary>
        /// The data layer's string result is returned unchanged, as in the role and group-status
        /// methods below.
        /// </summary>
        public string SaveandUpdateUserByUserGroupID(int userid, int usergroupid)
        {
            string str = objUserGroup.SaveandUpdateUserByUserGroupID(userid, usergroupid);
            return str;
        }
        public string SaveandUpdateUserByUserRoleID(int userid, int userroleid)
        {
            string str = objUserGroup.SaveandUpdateUserByUserRoleID(userid, userroleid);
            return str;
        }
        /// <summary>
        /// Returns a BO.User carrying only the ID from the first result cell, or null when the
        /// DataSet check fails.
        /// </summary>
        public BO.User DeleteUserFromUserGroup(int userID)
        {
            BO.User objuser = null;
            DataSet ds = objUserGroup.DeleteUserFromUserGroup(userID);
            if (Utility.ValidateDataSet(ds))
            {
                objuser = new BO.User()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])

                };

            }
            return objuser;

        }
        public string UpdateUserGroupIsActiveStatus(int userGroupid, bool isActive)
        {
            string str = objUserGroup.UpdateUserGroupIsActiveStatus(userGroupid, isActive);
            return str;
        }
        /// <summary>
        /// Like DeleteUserFromUserGroup, but returns a BO.UserGroup holding only the ID from the
        /// first result cell, or null on a failed check.
        /// </summary>
        public BO.UserGroup DeleteUserGroup(int usergroupid,int UserId)
        {
            BO.UserGroup objBOUserGroup = null;
            DataSet ds=objUserGroup.DeleteUserGroup(usergroupid,UserId);
            if (Utility.ValidateDataSet(ds))
            {
                objBOUserGroup = new BO.UserGroup()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])

                };

            }
            return objBOUserGroup;
        }

        /// <summary>
        /// The stored password comes back encrypted and is replaced with its decrypted form, so the
        /// returned object holds the plain password. This is the inverse of the encryption in
        /// SerializeUserObjects.
        /// </summary>
        public BO.User GetUserInfo(int userID)
        {
            BO.User objBOUser = null;
            DataSet ds = objUserGroup.GetUserInfo(userID);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dtUserGroup = ds.Tables[0];
                CDataRow cUserRow = null;
                cUserRow = new CDataRow(dtUserGroup.Rows[0]);
                objBOUser = new BO.User(cUserRow);
                
                // Decrypt the password
                string strDecryptStr = P21_EncryptDecrypt.DecryptString(objBOUser.Password);
                objBOUser.Password = strDecryptStr;
                
            }
            return objBOUser;
        }
        /// <summary>
        /// The saved user is rebuilt from the first row of the first result table. Because
        /// SerializeUserObjects encrypts the password in place, the caller's dataUser holds the
        /// encrypted password after this call.
        /// </summary>
        public BO.User SaveUserDetails(BO.User dataUser, int userId)
        {
            Guid generateId;
            generateId = default(Guid);
            generateId = System.Guid.NewGuid();
            string dataUsers = "";
            if (dataUser != null)
            {
                dataUsers = SerializeUserObjects(dataUser, generateId);
            }
            BO.User objBOUser = null;
            DataSet ds = objUserGroup.SaveUserDetails(dataUsers, userId);
            if (Utility.ValidateDataSet(ds))
            {

                DataTable dtUser = ds.Tables[0];
                CDataRow cuserRow = null;
                cuserRow = new CDataRow(dtUser.Rows[0]);
                objBOUser = new BO.User(cuserRow);
               
              

            }
            return objBOUser;
        }

        /// <summary>
        /// This method changes its argument: ObjUser.Password is overwritten with the encrypted
        /// value before the XML is built. Calling it twice on the same object therefore encrypts
        /// the password twice.
        /// </summary>
        public string SerializeUserObjects(BO.User ObjUser, Guid genereteId)
        {
            // Encrypt password
            ObjUser.Password = P21_EncryptDecrypt.EncryptString(ObjUser.Password);

            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("<User>");
            builder.AppendFormat("<ID>{0}</ID>", ObjUser.ID);
            builder.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(ObjUser.Name));
            builder.AppendFormat("<EmailID>{0}</EmailID>", System.Security.SecurityElement.Escape(ObjUser.EmailID));
            builder.AppendFormat("<Password>{0}</Password>", ObjUser.Password);
            // UserGroupID is written under the element name GroupID, and IsActive is sent as 1 for
            // true and 0 for false, as in the group XML.
            builder.AppendFormat("<GroupID>{0}</GroupID>", ObjUser.UserGroupID);
            builder.AppendFormat("<RoleID>{0}</RoleID>", ObjUser.RoleID);
            builder.AppendFormat("<IsActive>{0}</IsActive>", ObjUser.IsActive == true ? 1 : 0);
            builder.AppendFormat("</User>");
            return builder.ToString();
        }
        #endregion

        #region User
       

        /// <summary>
        /// Unlike GetAllUserGroupbyPaging, this returns null when the DataSet check fails and a
        /// filled grid otherwise. TotalRecordCount again comes from the single cell of the second
        /// table.
        /// </summary>
        public CustomGrid GetAllUsers(PageingSorting objpage, int userId, string filter)
        {
           
            DataSet ds = objUserGroup.GetAllUsers(objpage, userId, filter);

            CustomGrid objCustomGrid = null;
            if (Utility.ValidateDataSet(ds))
            {
                int iCount = ds.Tables[0].Rows.Count;
                
                objCustomGrid = new CustomGrid();
                objCustomGrid.UserList = new BO.User[iCount];
                for (int i = 0; i < iCount; i++)
                {
                    objCustomGrid.UserList[i] = new BO.User(new CDataRow(ds.Tables[0].Rows[i]));
                   
                }
                objCustomGrid.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);

            }

            return objCustomGrid;
            
        }


        /// <summary>
        /// Sends the new active flag for UserListID, passing userId along, and returns a BO.User
        /// holding only the ID from the first result cell, or null if the DataSet check fails.
        /// </summary>
        public BO.User IsActiveStatusUserList(int UserListID, int userId,bool isActive)
        {
            BO.User objUser = null;
            DataSet ds = objUserGroup.IsActiveStatusUserList(UserListID,userId,isActive);

            if (Utility.ValidateDataSet(ds))
            {
                
                objUser = new BO.User()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])

                };

            }
            return objUser;
        }



        #endregion User
    }
}
