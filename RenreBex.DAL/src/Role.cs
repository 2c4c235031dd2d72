/*
 * Wraps six stored procedures of the core schema for roles: saving, deleting, searching, reading
 * one role by ID, listing roles, and reading permission group types for a module. Every public
 * method follows the same steps. It opens a DBManager on Application.COMPANYPLATFORM inside a
 * using block and fills a fresh Hashtable with named parameters taken from its arguments. It then
 * calls ExecuteQuery with the procedure name and that table and returns the resulting DataSet
 * unread. Each call overwrites the manager and table fields, and Dispose releases them.
 */
using System;
using System.Data;
using System.Collections;
using RenreBex.Common;
using RenreBex.BO;
using RenreBex.DL;
namespace RenreBex.DAL
{
    /// <summary>
    /// Each method opens and disposes its own manager, so the methods can be called in any order on
    /// one instance; Dispose only clears what the last call left behind.
    /// </summary>
    public class Role : IDisposable
    {
        #region "CONSTANT STORED PROCEDURES"
        /// <summary>
        /// Schema-qualified procedure names handed to ExecuteQuery; changing a value changes which
        /// procedure the matching method runs.
        /// </summary>
        private const string SEARCHROLES = "core.SearchRoles";
        private const string SAVEROLE = "core.SaveRole";
        private const string DELETEROLE = "core.DeleteRole";
        private const string GETROLEBYID = "core.GetRoleByID";
        private const string GETALLROLES = "core.GetAllRoles";
        private const string GETPERMISSIONGROUPTYPEBYMODULEID = "core.GetPermissionGroupTypeByModuleID";
        #endregion
        /// <summary>
        /// Reassigned at the start of every method's using block; once a method returns, it still
        /// refers to the manager that block has already disposed.
        /// </summary>
        private DBManager objManager;
        private Hashtable objTable;

        public DataSet SaveRole(RenreBex.BO.Role objRole)
        {
            DataSet objSaveRole;
            
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                // A new table per call keeps parameters from an earlier call out of this one;
                // Hashtable.Add throws on a repeated key, so each name can be added only once.
                objTable = new Hashtable();
                objTable.Add("@id", objRole.ID);
                objTable.Add("@name", objRole.Name);
                objTable.Add("@modifiedBy", objRole.CreatedByID);
                // Both audit parameters are filled from CreatedByID.
                objTable.Add("@createdBy", objRole.CreatedByID);
                objTable.Add("@SelectedRoleId", objRole.Selectedpermisnroleid);
                objSaveRole = objManager.ExecuteQuery(SAVEROLE, objTable);
            }

            return objSaveRole;
        }

        /// <summary>
        /// Sends only the role's ID and ModifiedByID; the name and other role fields are not read.
        /// </summary>
        public DataSet DeleteRole(RenreBex.BO.Role objRole)
        {
            DataSet objDeleteRole;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@id", objRole.ID);
                objTable.Add("@modifiedBy", objRole.ModifiedByID);
                objDeleteRole = objManager.ExecuteQuery(DELETEROLE, objTable);
            }

            return objDeleteRole;
        }

        /// <summary>
        /// The role object supplies only its Name, while userId and filter pass through unchanged;
        /// a null objRole throws NullReferenceException before ExecuteQuery is reached.
        /// </summary>
        public DataSet SearchRoles(RenreBex.BO.Role objRole, int userId, string filter)
        {
            DataSet objSearchRole;
            

            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@name", objRole.Name);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                objSearchRole = objManager.ExecuteQuery(SEARCHROLES, objTable);
            }

            return objSearchRole;
        }

        /// <summary>
        /// Reads one role by id, sending the caller's userId with it.
        /// </summary>
        public DataSet GetRoleByID(int id, int userId)
        {
            DataSet objRoleById;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@id", id);
                objTable.Add("@UserId", userId);
                objRoleById = objManager.ExecuteQuery(GETROLEBYID, objTable);
            }

            return objRoleById;
        }

        
        /// <summary>
        /// Sends the filter text and user ID as given; an empty filter is not replaced.
        /// </summary>
        public DataSet GetAllRoles(string filter,int userid)
        {
            DataSet objAllRoles;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();                
                objTable.Add("@filter", filter);
                objTable.Add("@UserId", userid);
                objAllRoles = objManager.ExecuteQuery(GETALLROLES, objTable);
            }

            return objAllRoles;
        }

        /// <summary>
        /// The only read here that sends no user ID, just the module ID.
        /// </summary>
        public DataSet GetPermissionGroupTypeByModuleID(int moduleID)
        {
            DataSet objPermissionGroup;
            using (objManager = new DBManager(Application.COMPANYPLATFORM))
            {
                objTable = new Hashtable();
                objTable.Add("@moduleID", moduleID);
                objPermissionGroup = objManager.ExecuteQuery(GETPERMISSIONGROUPTYPEBYMODULEID, objTable);
            }

            return objPermissionGroup;
        }
        /// <summary>
        /// Disposes whatever manager the last call left in the field and drops both references; a
        /// second call finds both fields null and does nothing.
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
    }
}
