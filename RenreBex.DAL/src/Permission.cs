/*
 * Gives DataSet-returning access to ten stored procedures in the core schema. They cover
 * permissions, permission-to-role links, sub-permissions, per-role permission values and
 * permission types. Like the Page class, every method opens its own DBManager for
 * DL.Application.ADMIN in a using block, fills a fresh Hashtable with @-named parameters and
 * returns the ExecuteQuery result. The two fields are shared by all methods and keep the latest
 * call's manager and table until Dispose clears them.
 */
namespace RenreBex.DAL
{
    using System;
    using System.Data;

    using RenreBex.DL;

    /// <summary>
    /// Summary description for Permission
    /// </summary>
    public class Permission : IDisposable
    {
        #region Constants
        /// <summary>
        /// Each constant names one procedure and is read by exactly one method below.
        /// </summary>
        private const string SAVEPERMISSION = "core.SavePermission";
        private const string DELETEPERMISSION = "core.DeletePermission";
        private const string VIEWPERMISSIONS = "core.ViewPermissions";
        private const string GETPERMISSIONBYID = "core.GetPermissionByID";
        private const string ASSOCIATEDISASSOCIATEPERMISSIONANDROLE = "core.AssociateDisassociatePermissionAndRole";
        private const string VIEWPERMISSIONSBYROLE = "core.ViewPermissionsByRole";
        private const string GETPERMISSIONBYROLEID = "core.GetPermissionbyRoleID";
        private const string GETSUBPERMISSIONBYID = "core.GetSubPermissionbyID";
        private const string SAVEPERMISSIONVALUEBYID = "core.SaveandUpdatePermissionValuebyID";
        private const string GETPERMISSIONTYPE = "core.GetAllPermissionType";
        #endregion

        #region private members
        /// <summary>
        /// Every method overwrites both fields, so after a call they refer to that call's manager
        /// and table.
        /// </summary>
        DL.DBManager objManager;
        System.Collections.Hashtable objTable;
        #endregion

        #region Methods
        /// <summary>
        /// Id, name and both audit ids go to core.SavePermission unchanged; no insert-or-update
        /// choice is made here.
        /// </summary>
        public DataSet SavePermission(RenreBex.BO.Permission objPermission)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                // A null objPermission throws NullReferenceException here, after the manager is
                // created; the using block still disposes it.
                objTable.Add("@id", objPermission.ID);
                objTable.Add("@name", objPermission.Name);
                objTable.Add("@modifiedBy", objPermission.ModifiedByID);
                objTable.Add("@createdBy", objPermission.CreatedByID);

                return objManager.ExecuteQuery(SAVEPERMISSION, objTable);
            }
        }

        public DataSet ViewPermissions(RenreBex.BO.Role objRole)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@id", objRole.ID);
                return objManager.ExecuteQuery(VIEWPERMISSIONS, objTable);
            }
        }

        /// <summary>
        /// Only the id and the modifying user go out.
        /// </summary>
        public DataSet DeletePermission(RenreBex.BO.Permission objPermission)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@id", objPermission.ID);               
                objTable.Add("@modifiedBy", objPermission.ModifiedByID);

                return objManager.ExecuteQuery(DELETEPERMISSION, objTable);
            }
        }

        public DataSet GetPermissionByID(int id)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@id", id);

                return objManager.ExecuteQuery(GETPERMISSIONBYID, objTable);
            }
        }

        public DataSet AssociateDisassociatePermissionAndRole(int roleid, int Permissionid, int value)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@roleid", roleid);
                objTable.Add("@permissionid", Permissionid);
                objTable.Add("@value", value); 

                return objManager.ExecuteQuery(ASSOCIATEDISASSOCIATEPERMISSIONANDROLE, objTable);
            }
        }

        public DataSet ViewPermissionsByRole(RenreBex.BO.Role objRole)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@id", objRole.ID);
                return objManager.ExecuteQuery(VIEWPERMISSIONSBYROLE, objTable);
            }
        }

        public DataSet GetPermissionbyRoleID(int RoleId, int moduleID,int submoduleID)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@RoleId", RoleId);
                objTable.Add("@ModuleId", moduleID);
                objTable.Add("@SubModuleId", submoduleID);
                return objManager.ExecuteQuery(GETPERMISSIONBYROLEID, objTable);
            }
        }
        public DataSet GetSubPermissionbyID(int roleId, int permissionId)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@RoleId", roleId);
                objTable.Add("@PermissionId", permissionId);
                return objManager.ExecuteQuery(GETSUBPERMISSIONBYID, objTable);
            }


        }
        public DataSet SaveandUpdatePermissionValuebyID(int RoleID, int PermissionId, string permissionValue,int UserId)
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                objTable.Add("@PermissionId", PermissionId);
                objTable.Add("@RoleId", RoleID);
                objTable.Add("@PermissionValue", permissionValue);
                objTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(SAVEPERMISSIONVALUEBYID, objTable);
            }


        }

        /// <summary>
        /// Calls the ExecuteQuery overload that takes only the procedure name, so
        /// core.GetAllPermissionType runs with no parameters.
        /// </summary>
        public DataSet GetAllPermissionType()
        {
            using (objManager = new DL.DBManager(DL.Application.ADMIN))
            {
                objTable = new System.Collections.Hashtable();
                return objManager.ExecuteQuery(GETPERMISSIONTYPE);
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Both fields are nulled, so calling Dispose again does nothing further.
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
                objTable = null;
            }
        }

        #endregion
    }
}
