/*
 * Business layer for roles. Each method forwards to one DAL.Role call, validates the returned
 * DataSet with Utility.ValidateDataSet and maps rows of its first table to BO.Role or
 * PermissionGroupTypes objects, returning null when the check fails. Save and delete return only
 * an ID taken from the first cell of the first table. The class owns its DAL.Role and releases it
 * in Dispose.
 */
using System;
using System.Data;
using RenreBex.DAL;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL
{
        public class Role : IDisposable
        {
                /// <summary>
                /// Owned by this instance, used by every method and disposed in Dispose.
                /// </summary>
                private DAL.Role objManager = new DAL.Role();
                /// <summary>
                /// Returns one BO.Role per row of the first table, found by the criteria carried in
                /// objRole; null when validation fails.
                /// </summary>
                public BO.Role[] SearchRoles(BO.Role objRole, int userId, string filter)
                {
                        BO.Role[] arrRoles = null;
                        DataSet objDataset = objManager.SearchRoles(objRole, userId, filter);

                        if (Utility.ValidateDataSet(objDataset))
                        {
                                DataTable objDataTable = objDataset.Tables[0];
                                int recordCount = objDataTable.Rows.Count;
                                arrRoles = new BO.Role[recordCount];
                                for (int i = 0; i < recordCount; i++)
                                {
                                        arrRoles[i] = new BO.Role(new CDataRow(objDataTable.Rows[i]));
                                }
                        }
                        return arrRoles;
                }

                /// <summary>
                /// The returned role holds only its ID, read from the first cell of the first table
                /// through Utility.ToInt. Its other properties keep whatever the parameterless
                /// constructor gives them.
                /// </summary>
                public BO.Role DeleteRole(BO.Role objRole)
                {
                        BO.Role objRes = null;
                        DataSet objDataSet = objManager.DeleteRole(objRole);

                        if (Utility.ValidateDataSet(objDataSet))
                        {
                                objRes = new BO.Role();
                                objRes.ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]);
                        }
                        return objRes;
                }

                /// <summary>
                /// Same result shape as DeleteRole: a new role whose ID is the first cell of the
                /// first returned table.
                /// </summary>
                public BO.Role SaveRole(BO.Role objRole)
                {
                        DataSet objDataSet = objManager.SaveRole(objRole);
                        BO.Role objRes = null;

                        if (Utility.ValidateDataSet(objDataSet))
                        {
                                objRes = new BO.Role();
                                objRes.ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0]);
                        }
                        return objRes;
                }

                /// <summary>
                /// Builds the role from the first row only; any further rows are ignored.
                /// </summary>
                public BO.Role GetRoleByID(int id, int userId)
                {
                        BO.Role objModel = null;
                        DataSet objDataSet = objManager.GetRoleByID(id, userId);
                        if (Utility.ValidateDataSet(objDataSet))
                        {
                                objModel = new BO.Role(new CDataRow(objDataSet.Tables[0].Rows[0]));
                        }
                        return objModel;
                }

                #region IDisposable Members

                /// <summary>
                /// Disposes the DAL manager. GC.SuppressFinalize runs only when the manager is
                /// non-null.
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
                /// Loads every returned role row for the filter into an array; returns null on a
                /// failed check.
                /// </summary>
                public BO.Role[] GetAllRoles(string filter, int userid)
                {
                        BO.Role[] objRole = null;
                        DataSet objDataSet = objManager.GetAllRoles(filter, userid);
                        if (Utility.ValidateDataSet(objDataSet))
                        {
                                DataTable objTable = objDataSet.Tables[0];

                                int recordCount = objTable.Rows.Count;

                                objRole = new BO.Role[recordCount];

                                for (int index = 0; index < recordCount; index++)
                                {
                                        objRole[index] = new BO.Role(new CDataRow(objTable.Rows[index]));
                                }
                        }
                        return objRole;
                }

                /// <summary>
                /// Maps each row returned for the module to a PermissionGroupTypes object; returns
                /// null on a failed check.
                /// </summary>
                public PermissionGroupTypes[] GetPermissionGroupTypeByModuleID(int moduleID)
                {
                        PermissionGroupTypes[] objModel = null;

                        DataSet objDataSet = objManager.GetPermissionGroupTypeByModuleID(moduleID);
                        if (Utility.ValidateDataSet(objDataSet))
                        {

                                DataTable objTable = objDataSet.Tables[0];

                                int recordCount = objTable.Rows.Count;

                                objModel = new PermissionGroupTypes[recordCount];

                                for (int i = 0; i < recordCount; i++)
                                {
                                        objModel[i] = new PermissionGroupTypes(new CDataRow(objTable.Rows[i]));
                                }
                        }
                        return objModel;
                }
               
                #endregion
        }
}
