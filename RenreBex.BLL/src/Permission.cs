/*
 * Maps DAL.Permission results into BO.Permission objects for saving, deleting, fetching, listing
 * by role and setting a role's permission value. Every method calls the objManager instance,
 * accepts the DataSet only if Utility.ValidateDataSet passes, and otherwise returns null. Write
 * methods return a permission holding only the ID from the first cell of row 0, and list methods
 * build one object per row of table 0. GetPermissionbyRoleID also reads a second table of
 * sub-permissions and attaches it to the results.
 */
using System;
using System.Data;
using RenreBex.Common;
namespace RenreBex.BLL
{
    public class Permission : IDisposable
    {
        DAL.Permission objManager = new DAL.Permission();

        

        public BO.Permission SavePermission(BO.Permission objPermission)
        {
            DataSet ds = objManager.SavePermission(objPermission);
            BO.Permission objPermission1 = null;
            if (Utility.ValidateDataSet(ds))
            {

                objPermission1 = new BO.Permission
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPermission1;
        }
        /// <summary>
        /// Returns null, not an empty array, when the set fails validation, so callers must check
        /// for null before iterating.
        /// </summary>
        public BO.Permission[] ViewPermissions(BO.Role objRole)
        {
            BO.Permission[] objPermission = null;
            DataSet ds = objManager.ViewPermissions(objRole);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dTable = ds.Tables[0];
                var rows = dTable.Rows;
                var rowCount = rows.Count;
                objPermission = new BO.Permission[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    objPermission[i] = new BO.Permission(new BO.CDataRow(dTable.Rows[i]));
                }
            }
            return objPermission;
        }

        public BO.Permission DeletePermission(BO.Permission objPermission)
        {
            BO.Permission objSavePermission = null;
            DataSet ds = objManager.DeletePermission(objPermission);
            if (Utility.ValidateDataSet(ds))
            {
                objSavePermission = new BO.Permission()
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objSavePermission;
        }
        public BO.Permission GetPermissionByID(int id)
        {
            BO.Permission objPermission = null;
            DataSet ds = objManager.GetPermissionByID(id);
            if (Utility.ValidateDataSet(ds))
            {
                objPermission = new BO.Permission(new BO.CDataRow(ds.Tables[0].Rows[0]));
            }
            return objPermission;
        }

        /// <summary>
        /// The value argument is passed through unchanged, and what it selects is handled by the
        /// data layer.
        /// </summary>
        public BO.Permission AssociateDisassociatePermissionAndRole(int roleid, int permissionid, int value)
        {
            BO.Permission objPermission1 = null;
            DataSet ds = objManager.AssociateDisassociatePermissionAndRole(roleid, permissionid, value);
            if (Utility.ValidateDataSet(ds))
            {
                objPermission1 = new BO.Permission
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
            }
            return objPermission1;
        }
        /// <summary>
        /// Same row-to-object mapping as ViewPermissions, but through a separate data-layer query.
        /// </summary>
        public BO.Permission[] ViewPermissionsByRole(BO.Role objRole)
        {
            BO.Permission[] objPermission = null;
            DataSet ds = objManager.ViewPermissionsByRole(objRole);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dTable = ds.Tables[0];
                var rows = dTable.Rows;
                var rowCount = rows.Count;
                objPermission = new BO.Permission[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    objPermission[i] = new BO.Permission(new BO.CDataRow(dTable.Rows[i]));
                }
            }
            return objPermission;
        }

        /// <summary>
        /// Finalization is suppressed only after the manager is disposed. objManager is set at
        /// construction and never reassigned in this class, so that branch runs on each call.
        /// </summary>
        public void Dispose()
        {
            if (objManager != null)
            {
                objManager.Dispose();
                GC.SuppressFinalize(this);
            }
        }

/// <summary>
/// Expects permissions in table 0 and sub-permissions in table 1. Table 1 is indexed without
/// separate validation, so the set must contain it whenever table 0 passes.
/// </summary>
public BO.Permission[] GetPermissionbyRoleID(int RoleId,int moduleID,int submoduleID)
     {
         BO.Permission[] objPermission = null;
         DataSet ds = objManager.GetPermissionbyRoleID(RoleId, moduleID, submoduleID);
          
         if (Utility.ValidateDataSet(ds))
         {
             DataTable dTable = ds.Tables[0];
             var rows = dTable.Rows;
             var rowCount = rows.Count;
             objPermission = new BO.Permission[rowCount];            

             for (int i = 0; i < rowCount; i++)
             {
                 objPermission[i] = new BO.Permission(new BO.CDataRow(dTable.Rows[i]));
             }

             DataTable dTable1 = ds.Tables[1];
             var rows1 = dTable1.Rows;            
             var rowCount1 = rows1.Count;
             BO.SubPermission[] objSubPermissininarray = new BO.SubPermission[rowCount1];  
             for (int i = 0; i < rowCount1; i++)
             {
                 objSubPermissininarray[i] = new BO.SubPermission(new BO.CDataRow(dTable1.Rows[i]));
             }

             // Every permission gets a reference to the same array holding all rows of table 1.
             // With 3 permissions and 5 sub-permission rows, each permission sees all 5, and a
             // change to one array element shows through all three.
             foreach (BO.Permission objPer in objPermission)
             {
                 objPer.SubPermissions = objSubPermissininarray;
             }
         }
         return objPermission;
     }
 public BO.Permission GetSubPermissionbyID(int roleId, int permissionId)
     {
         return null;
     }

      /// <summary>
      /// permissionValue is sent as a string together with the user ID, and the result carries only
      /// the saved row's ID.
      /// </summary>
      public BO.Permission SaveandUpdatePermissionValuebyID(int RoleID, int PermissionId, string permissionValue,int UserId)
     {
          BO.Permission Permission=null;
          DataSet ds = objManager.SaveandUpdatePermissionValuebyID(RoleID, PermissionId, permissionValue, UserId);
           if (Utility.ValidateDataSet(ds))
           {
                Permission = new BO.Permission
                {
                    ID = Utility.ToInt(ds.Tables[0].Rows[0][0])
                };
           }
           return Permission;
     }
    }
}
