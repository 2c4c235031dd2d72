/*
 * Wraps core-schema stored procedures for product families and the attributes linked to them. Each
 * method creates a new DBManager from Application.DataBaseManagerCMS in a using block, stores it
 * and a fresh Hashtable of @-named parameters in the shared fields, runs one procedure and returns
 * its result. Most methods return the DataSet from ExecuteQuery. The status update instead returns
 * a string built from ExecuteScalar. Dispose releases whatever manager the last call left in
 * objManager and drops both references, and it can follow any number of queries.
 */
using System;
using System.Collections;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DL;

namespace RenreBex.DAL
{
    public class Family : IDisposable
    {
        #region Variables
        /// <summary>
        /// Each method's using statement assigns this field. After the method returns, the field
        /// still references that call's manager, which the using block has already disposed.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Rebuilt at the start of every call, so Hashtable.Add never meets a key left over from an
        /// earlier call, which would throw.
        /// </summary>
        Hashtable objTable;
        #endregion

        #region Constants
        private const string GETALLFAMILY = "core.GetAllFamily";
        private const string GETATTRIBUTESBYFAMILYID = "core.GetAttributesbyFamilyId";
        private const string DELETEFAMILY = "core.DeleteFamily";
        private const string DETELETEATTRIBUTEBYFAMILYID = "core.DeleteAttributebyFamilyId";
        private const string SAVEFAMILY = "core.SaveFamily";
        private const string GETPRODUCTFAMILY = "core.GetProductFamily";
        private const string GETFAMILYINFORMATIONBYID = "core.GetFamilyInformationbyId";
        private const string SAVEANDUPDATEPRODUCTFAMILY = "core.SaveAndUpdateProductFamily";
        private const string UPDATEISACTIVESTATUSBYID = "core.UpdateProductFamilyIsActiveStatusByID";
        private const string GETATTRIBUTESNOTASSOCIATEFAMILY = "core.GetAttributeNotAssociateFamily";
        private const string GETATTRIBUTESASSOCIATEFAMILY = "core.GetAttributeAssociateFamily";
        #endregion

        public DataSet GetAllFamily(int UserId, string filter)
        {
            DataSet getAllFamily;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@UserID", UserId);
                objTable.Add("@Filter", filter);
                getAllFamily = objManager.ExecuteQuery(GETALLFAMILY, objTable);
            }
            return getAllFamily;
        }
        public DataSet GetAttributesbyFamilyId(int _familyId)
        {
            DataSet dtstCompare;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@FamilyId", _familyId);
                dtstCompare = objManager.ExecuteQuery(GETATTRIBUTESBYFAMILYID, objTable);
            }
            return dtstCompare;
        } 

        public DataSet DeleteFamily(int _familyId, int _userId)
        {
            DataSet dtstDelete;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@FamilyId", _familyId);
                objTable.Add("@UserId", _userId);
                dtstDelete = objManager.ExecuteQuery(DELETEFAMILY, objTable);
            }
            return dtstDelete;
        }
        public DataSet DeleteAttributebyFamilyId(int _familyId, int _attributeid)
        {
            DataSet dtstDeleteAttribute;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@FamilyId", _familyId);
                objTable.Add("@AttributeId", _attributeid);
                dtstDeleteAttribute = objManager.ExecuteQuery(DETELETEATTRIBUTEBYFAMILYID, objTable);
            }
            return dtstDeleteAttribute;
        }
        public DataSet SaveFamily(string objxml, int userId)
        {
            DataSet dtstblProductFamily;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@FamilyDetails", objxml);
                objTable.Add("@UserId", userId);
                dtstblProductFamily = objManager.ExecuteQuery(SAVEFAMILY, objTable);
            }
            return dtstblProductFamily;
        }
        public DataSet GetProductFamily(PageingSorting objPageSort, int userid, string filter)
        {
            DataSet dtstGetFamily;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userid);
                objTable.Add("@Filter", filter);
                dtstGetFamily = objManager.ExecuteQuery(GETPRODUCTFAMILY, objTable);
            }
            return dtstGetFamily;
        }

        public DataSet GetFamilyInformationbyId(int familyId,int UserId)
        {
            DataSet dtstFamilyById;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@familyId", familyId);
                objTable.Add("@UserId", UserId);
                dtstFamilyById = objManager.ExecuteQuery(GETFAMILYINFORMATIONBYID, objTable);
            }
            return dtstFamilyById;
        }

        public DataSet SaveAndUpdateProductFamily(string objxml, string objpxml, int userId)
        {
            DataSet dtstSaveUpdateProdFamily;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductFamilyDetails", objxml);
                objTable.Add("@AttributeDetails", objpxml);
                objTable.Add("@userId", userId);
                dtstSaveUpdateProdFamily = objManager.ExecuteQuery(SAVEANDUPDATEPRODUCTFAMILY, objTable);
            }
            return dtstSaveUpdateProdFamily;
        }

        /// <summary>
        /// Uses ExecuteScalar rather than ExecuteQuery, so only one value comes back, and
        /// Utility.ToString turns it into the returned string. The return sits inside the using
        /// block, so the manager is disposed as control leaves it, after the value has been
        /// converted.
        /// </summary>
        public string UpdateProductFamilyIsActiveStatusByID(int familyId, bool IsActive, int userID)
        {
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@ProductFamilyID", familyId);
                objTable.Add("@IsActive", IsActive);
                objTable.Add("@UserId", userID);
                string result = Utility.ToString(objManager.ExecuteScalar(UPDATEISACTIVESTATUSBYID, objTable));
                return result;
            }
        }

        public DataSet GetAttributeNotAssociateFamily(int familyId)
        {
            DataSet dtstNotAssociate;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable();
                objTable.Add("@productFamilyId", familyId);
                dtstNotAssociate = objManager.ExecuteQuery(GETATTRIBUTESNOTASSOCIATEFAMILY, objTable);
            }
            return dtstNotAssociate;
        }

        /// <summary>
        /// Sends the family id together with the same paging and filter parameters that
        /// GetProductFamily uses, under the same names.
        /// </summary>
        public DataSet GetAttributeAssociateFamily(int familyId, PageingSorting objPageSort, int userid, string filter)
        {
            DataSet dtstAssociate;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objTable = new Hashtable(); 
                objTable.Add("@productFamilyId", familyId);
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userid);
                objTable.Add("@Filter", filter);
                dtstAssociate = objManager.ExecuteQuery(GETATTRIBUTESASSOCIATEFAMILY, objTable);
            }
            return dtstAssociate;
        }

        #region IDisposable Members
        /// <summary>
        /// Disposes the manager the latest call left in objManager, which that call's using block
        /// had already disposed once, and then nulls both fields. A second Dispose call finds both
        /// fields null and does nothing.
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
