/*
 * Wraps the core stored procedures that manage attribute group types, the attribute groups under
 * them and single attributes. There are three parallel sets: plain, admin and category. There are
 * also calls that update attribute details, toggle active flags and search attributes. Every
 * public method follows one path: open a DBManager for Application.DAL in a using block, fill a
 * new Hashtable with named parameters, run the one procedure its constant names, and return what
 * the manager gives back with no check or change. The manager and the parameter table live in
 * instance fields that every call overwrites, and Dispose releases what the manager field still
 * holds.
 */
using System;
using RenreBex.DL;
using System.Data;
using System.Collections;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.DAL
{
    /// <summary>
    /// Class to display Attribute Group Grid
    /// </summary>

    public class AttributeGroup : IDisposable
    {
        #region Constants

        /// <summary>
        /// Stored procedure names, all in the core schema; each public method passes exactly one of
        /// them to DBManager, so a procedure renamed in the database needs only its constant
        /// changed here.
        /// </summary>
        private const string GETATTRIBUTEGROUPTYPE = "core.GetAttributeGroupType";
        private const string GETDISASSOCIATEDATTRIBUTE = "core.GetDisassociatedAttribute";
        private const string GETATTRIBUTEGROUP = "core.GetAttributeGroup";
        private const string DELETEATTRIBUTEGROUPTYPE = "core.Deleteattributegrouptype";
        private const string DELETEATTRIBUTEGROUP = "core.DeleteAttributeGroup";
        private const string SAVEANDUPDATEATTRIBUTEGROUPTYPE = "core.SaveAndUpdateAttributeGroupType";
        private const string SAVEATTRIBUTEGROUP = "core.SaveAttributeGroup";
        private const string ATTRIBUTEGROUPTYPESORTORDER = "core.AttributeGroupTypeSortOrder";
        private const string ATTRIBUTEGROUPSORTORDER = "core.AttributeGroupSortOrder";
        private const string GETATTRIBUTEGRIDGROUPBY = "core.GetAttributeGridGroupBy";
        private const string GETATTRIBUTEBYID = "core.GetAttributeByID";
        private const string SAVEANDUPDATEATTRIBUTE = "core.SaveAndUpdateAttribute";
        private const string UPDATEATTRIBUTEDETAILS = "core.UpdateAttributeDetails";
        private const string UPDATEATTRIBUTEISACTIVE = "core.UpdateAttributeIsActive";
        private const string DELETEATTRIBUTE = "core.DeleteAttribute";
        


        //Admin Attribute Group

        private const string GETADMINATTRIBUTEGROUPTYPE = "core.GetAdminAttributeGroupType";
        /// <summary>
        /// The admin set mirrors the plain group type and group procedures, but its calls also pass
        /// the user id.
        /// </summary>
        private const string SAVEANDUPDATEADMINATTRIBUTEGROUPTYPE = "core.SaveAndUpdateAdminAttributeGroupType";
        private const string DELETEADMINATTRIBUTEGROUPTYPE = "core.DeleteAdminAttributeGroupType";
        private const string GETADMINATTRIBUTEGROUP = "core.GetAdminAttributeGroup";
        private const string DELETEADMINATTRIBUTEGROUP = "core.DeleteAdminAttributeGroup";
        private const string SAVEADMINATTRIBUTEGROUP = "core.SaveAdminAttributeGroup";
        /// <summary>
        /// GETADMINATTRIBUTEINFO names core.GetAdminGroupTypebyID, so the constant and the
        /// procedure have different names; GetAdminGroupTypebyID below is its only user.
        /// </summary>
        private const string GETADMINATTRIBUTEINFO = "core.GetAdminGroupTypebyID";
        private const string ADMINATTRIBUTEGROUPTYPESORTORDER = "core.AdminAttributeGroupTypeSortOrder";
        private const string ADMINATTRIBUTEGROUPSORTORDER = "core.AdminAttributeGroupSortOrder";
        private const string GETALLMANAGEATTRIBUTETYPE = "core.GetAllManageAttributeType";

        //category attribute group
        private const string GETCATEGORYATTRIBUTEGROUPTYPE = "core.GetCategoryAttributeGroupType";
        /// <summary>
        /// The category set mirrors the admin set key for key, only the procedure names differ.
        /// </summary>
        private const string SAVEANDUPDATECATEGORYATTRIBUTEGROUPTYPE = "core.SaveAndUpdateCategoryAttributeGroupType";
        private const string DELETECATEGORYATTRIBUTEGROUPTYPE = "core.DeleteCategoryAttributeGroupType";
        private const string GETCATEGORYATTRIBUTEGROUP = "core.GetCategoryAttributeGroup";
        private const string DELETECATEGORYATTRIBUTEGROUP = "core.DeleteCategoryAttributeGroup";
        private const string SAVECATEGORYATTRIBUTEGROUP = "core.SaveCategoryAttributeGroup";
        /// <summary>
        /// GETCATEGORYATTRIBUTEINFO names core.GetCategoryGroupTypebyID and is used by
        /// GetCategoryGroupTypebyID alone.
        /// </summary>
        private const string GETCATEGORYATTRIBUTEINFO = "core.GetCategoryGroupTypebyID";
        private const string CATEGORYATTRIBUTEGROUPTYPESORTORDER = "core.CategoryAttributeGroupTypeSortOrder";
        private const string CATEGORYATTRIBUTEGROUPSORTORDER = "core.CategoryAttributeGroupSortOrder";

        /// <summary>
        /// The two active status procedures take the same three parameters and differ only in which
        /// group type list they toggle.
        /// </summary>
        private const string ADMINPRODUCTATTRIBUTEISACTIVESTATUS = "core.AdminProductAttributeIsActiveStatusbyId";
        private const string ADMINCATEGORYATTRIBUTEISACTIVESTATUS = "core.AdminCategoryAttributeIsActiveStatusbyId";

        private const string UPDATEATTRIBUTENUMERICVALUES = "core.UpdateAttributeNumericValues";

        /// <summary>
        /// SEARCHCATAGORYATTRIBUTES is spelled as it stands but points at
        /// core.SearchCategoryAttributes.
        /// </summary>
        private const string SEARCHPRODUCTATTRIBUTES = "core.SearchProductAttributes";
        private const string SEARCHCATAGORYATTRIBUTES = "core.SearchCategoryAttributes";
        #endregion


        #region Private Declarations
        /// <summary>
        /// Parameters of the call in progress. Every method first replaces this table with a new
        /// Hashtable, so keys from an earlier call never carry over, and Hashtable.Add, which
        /// throws on a duplicate key, sees each name only once.
        /// </summary>
        private Hashtable objectTable;
        /// <summary>
        /// Manager of the most recent call. Each using block assigns it and disposes it on leaving,
        /// whether the procedure returns or throws. After a method returns, the field still refers
        /// to that disposed manager until Dispose clears it.
        /// </summary>
        private DBManager objManager;
        #endregion

        #region Public Methods
        public DataSet GetAttributeGroupType(PageingSorting objPageSort, int userId,string filter)
        {
            DataSet objResult;
            // Application.DAL selects the manager's connection. The using block does not catch
            // anything, so a failing procedure's exception reaches the caller once the manager is
            // disposed.
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
               
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                // The DataSet is returned as ExecuteQuery produced it; callers test it themselves,
                // for example with Utility.ValidateDataSet.
                objResult = objManager.ExecuteQuery(GETATTRIBUTEGROUPTYPE, objectTable);
            }

            return objResult;
        }

        public DataSet GetAttributeGroups(int grouptypeID)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@attrigrouptypeid", grouptypeID);
                objResult = objManager.ExecuteQuery(GETATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }
        //to display in attribute grid in attribute group type page
        //used in get all attributes procedure
        public DataSet GetDisassociatedAttribute(int grouptypeid)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@attrigrouptypeid", grouptypeid);
                objResult = objManager.ExecuteQuery(GETDISASSOCIATEDATTRIBUTE, objectTable);
            }

            return objResult;
        }

        /// <summary>
        /// Deletes a plain group type by id alone, with no user id, unlike the admin and category
        /// deletes; what the returned DataSet holds is up to the procedure.
        /// </summary>
        public DataSet DeleteAttributeGroupType(int grouptypeID)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@grouptypeID", grouptypeID);

                objResult = objManager.ExecuteQuery(DELETEATTRIBUTEGROUPTYPE, objectTable);
            }

            return objResult;
        }
        /// <summary>
        /// Removes one group row by its id; no user id is sent.
        /// </summary>
        public DataSet DeleteAttributeGroup(int groupid)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupID", groupid);

                objResult = objManager.ExecuteQuery(DELETEATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }

        /// <summary>
        /// One call serves both insert and update; the procedure decides which one by groupTypeID,
        /// and name and description pass through unchecked, nulls included.
        /// </summary>
        public DataSet SaveAndUpdateAttributeGroupType(string name, string Description, int groupTypeID)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@name", name);
                objectTable.Add("@description ", Description);
                objectTable.Add("@groupTypeID", groupTypeID);

                objResult = objManager.ExecuteQuery(SAVEANDUPDATEATTRIBUTEGROUPTYPE, objectTable);
            }
            return objResult;
        }

        /// <summary>
        /// The business object is written with its full name because this class is also called
        /// AttributeGroup; only its GroupTypeID and CreatedBy are read.
        /// </summary>
        public DataSet SaveAttributeGroup(string objxml, RenreBex.BO.AttributeGroup objAttri)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupTypeID", objAttri.GroupTypeID);
                // The attribute ids arrive as one XML text and go in under @attributeID, so a
                // single call can link several attributes to the group type.
                objectTable.Add("@attributeID", objxml);
                objectTable.Add("@createdBy", objAttri.CreatedBy);
                objResult = objManager.ExecuteQuery(SAVEATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }

        public DataSet AttributeGroupTypeSortOrder(string objxml)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupTypeID", objxml);

                objResult = objManager.ExecuteQuery(ATTRIBUTEGROUPTYPESORTORDER, objectTable);
            }
            return objResult;
        }

        public DataSet AttributeGroupSortOrder(string objxml)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupID", objxml);

                objResult = objManager.ExecuteQuery(ATTRIBUTEGROUPSORTORDER, objectTable);
            }
            return objResult;
        }

        public DataSet GetAttributeGridGroupBy(int TypeId, PageingSorting objPageSort, int userId,string filter)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {

                objectTable = new Hashtable();
                objectTable.Add("@TypeId", TypeId);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@filter", filter);
                objResult = objManager.ExecuteQuery(GETATTRIBUTEGRIDGROUPBY, objectTable);

            }
            return objResult;
        }

        //get Attribute
        public DataSet GetAttributeByID(int id, int userId)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@id", id);
                objectTable.Add("@userId", userId);
                objResult = objManager.ExecuteQuery(GETATTRIBUTEBYID, objectTable);
            }
            return objResult;

        }

        //to save and update in attribute
        public DataSet SaveAndUpdateAttribute(ProductAttribute objpro)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@Id", objpro.Id);
                objectTable.Add("@Name", objpro.Name);
                objectTable.Add("@DisplayName", objpro.DisplayName);
                objectTable.Add("@IsActive", objpro.IsActive);
                objectTable.Add("@IsDefault", objpro.IsDefault);
                objectTable.Add("@IsMandatory", objpro.IsMandatory);


                objResult = objManager.ExecuteQuery(SAVEANDUPDATEATTRIBUTE, objectTable);
            }
            return objResult;
        }


        //to save and update in attributedetails
        public DataSet UpdateAttributeDetails(string objxml, string HtmlExpression, int userId,Boolean IsDefaultChecked,string UpdRegExAttrId)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@AttributeDetails", objxml);
                objectTable.Add("@userId", userId);
                objectTable.Add("@HtmlExpression", HtmlExpression);
                objectTable.Add("@IsDefaultChecked", IsDefaultChecked);
                objectTable.Add("@UpdRegExAttrId", UpdRegExAttrId);
                objResult = objManager.ExecuteQuery(UPDATEATTRIBUTEDETAILS, objectTable);
            }
            return objResult;
        }



        /// <summary>
        /// Uses ExecuteScalar, so only the first value of the first row comes back.
        /// Convert.ToString turns a null or DBNull scalar into an empty string, so callers get
        /// text, never null.
        /// </summary>
        public string UpdateAttributeNumericValues(string AttributeDetails)
        {
            string objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@AttributeDetails", AttributeDetails);
                objResult = Convert.ToString(objManager.ExecuteScalar(UPDATEATTRIBUTENUMERICVALUES, objectTable));
            }
            return objResult;
        }



        #endregion



        #region Admin Attribute Group Type


        //to display admin attribute group type grid
        public DataSet GetAdminAttributeGroupType(PageingSorting objPageSort, int userId,string filter)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();

                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objResult = objManager.ExecuteQuery(GETADMINATTRIBUTEGROUPTYPE, objectTable);
            }

            return objResult;
        }


        //to save and update admin attribute group type
        public DataSet SaveAndUpdateAdminAttributeGroupType(string objxml, string objAttrixml, int userId)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@AdminGroupDetails", objxml);

                objectTable.Add("@AttributeDetails", objAttrixml);
                objectTable.Add("@userId", userId);

                objResult = objManager.ExecuteQuery(SAVEANDUPDATEADMINATTRIBUTEGROUPTYPE, objectTable);
            }
            return objResult;
        }


        //to delete admin attribute group type
        public DataSet DeleteAdminAttributeGroupType(int grouptypeID, int userid)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", grouptypeID);
                objectTable.Add("@userId", userid);

                objResult = objManager.ExecuteQuery(DELETEADMINATTRIBUTEGROUPTYPE, objectTable);
            }

            return objResult;
        }


        //to display admin attribute grid in attribute group type page
        public DataSet GetAdminAttributeGroup(int grouptypeID, PageingSorting objPageSort, int userId,string filter)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@attrigrouptypeid", grouptypeID);
                objectTable.Add("@index", objPageSort.Index);

                objectTable.Add("@recordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@orderBy", objPageSort.OrderBy);
                objectTable.Add("@isAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objResult = objManager.ExecuteQuery(GETADMINATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }

        public DataSet DeleteAdminAttributeGroup(int groupid, int userId)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupID", groupid);
                objectTable.Add("@UserId", userId);
                objResult = objManager.ExecuteQuery(DELETEADMINATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }

        public DataSet SaveAdminAttributeGroup(string objxml, int GroupTypeID, int userID)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupTypeID", GroupTypeID);
                objectTable.Add("@attributeID", objxml);
                objectTable.Add("@UserId", userID);

                objResult = objManager.ExecuteQuery(SAVEADMINATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }


        //to get all details(fk group type and fk attribute ) in admin attribute group type page
        public DataSet GetAdminGroupTypebyID(int groupTypeId, int UserId)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", groupTypeId);
                objectTable.Add("@userId", UserId);
                objResult = objManager.ExecuteQuery(GETADMINATTRIBUTEINFO, objectTable);
            }
            return objResult;

        }


        public DataSet AdminAttributeGroupTypeSortOrder(string objxml)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupTypeID", objxml);

                objResult = objManager.ExecuteQuery(ADMINATTRIBUTEGROUPTYPESORTORDER, objectTable);
            }
            return objResult;
        }

        public DataSet AdminAttributeGroupSortOrder(string objxml)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupID", objxml);

                objResult = objManager.ExecuteQuery(ADMINATTRIBUTEGROUPSORTORDER, objectTable);
            }
            return objResult;
        }
        #endregion

        #region Category Attribute Group Type
        //to display category attribute group type grid
        public DataSet GetCategoryAttributeGroupType(PageingSorting objPageSort, int userId,string filter)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();

                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objResult = objManager.ExecuteQuery(GETCATEGORYATTRIBUTEGROUPTYPE, objectTable);
            }

            return objResult;
        }

        //to save and update category attribute group type
        public DataSet SaveAndUpdateCategoryAttributeGroupType(string objxml, string objAttrixml, int userId)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@AdminGroupDetails", objxml);

                objectTable.Add("@AttributeDetails", objAttrixml);
                objectTable.Add("@userId", userId);

                objResult = objManager.ExecuteQuery(SAVEANDUPDATECATEGORYATTRIBUTEGROUPTYPE, objectTable);
            }
            return objResult;
        }

        //to delete category attribute group type
        public DataSet DeleteCategoryAttributeGroupType(int grouptypeID, int userid)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", grouptypeID);
                objectTable.Add("@userId", userid);

                objResult = objManager.ExecuteQuery(DELETECATEGORYATTRIBUTEGROUPTYPE, objectTable);
            }

            return objResult;
        }



        #endregion


        //to display category attribute grid in attribute group type page
        public DataSet GetCategoryAttributeGroup(int grouptypeID, PageingSorting objPageSort, int userId,string filter)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@attrigrouptypeid", grouptypeID);
                objectTable.Add("@index", objPageSort.Index);

                objectTable.Add("@recordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@orderBy", objPageSort.OrderBy);
                objectTable.Add("@isAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objResult = objManager.ExecuteQuery(GETCATEGORYATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }


        /// <summary>
        /// Deletes one category group by id, with the user id.
        /// </summary>
        public DataSet DeleteCategoryAttributeGroup(int groupid, int userId)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupID", groupid);
                objectTable.Add("@UserId", userId);

                objResult = objManager.ExecuteQuery(DELETECATEGORYATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }

        /// <summary>
        /// Category counterpart of SaveAdminAttributeGroup, with the same three keys.
        /// </summary>
        public DataSet SaveCategoryAttributeGroup(string objxml, int GroupTypeID, int userID)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupTypeID", GroupTypeID);
                objectTable.Add("@attributeID", objxml);
                objectTable.Add("@UserId", userID);

                objResult = objManager.ExecuteQuery(SAVECATEGORYATTRIBUTEGROUP, objectTable);
            }

            return objResult;
        }

        //to get all details(fk group type and fk attribute ) in category attribute group type page
        public DataSet GetCategoryGroupTypebyID(int groupTypeId, int userId)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", groupTypeId);
                objectTable.Add("@UserId", userId);
                objResult = objManager.ExecuteQuery(GETCATEGORYATTRIBUTEINFO, objectTable);
            }
            return objResult;

        }


        public DataSet CategoryAttributeGroupTypeSortOrder(string objxml)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupTypeID", objxml);

                objResult = objManager.ExecuteQuery(CATEGORYATTRIBUTEGROUPTYPESORTORDER, objectTable);
            }
            return objResult;
        }

        public DataSet CategoryAttributeGroupSortOrder(string objxml)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@groupID", objxml);

                objResult = objManager.ExecuteQuery(CATEGORYATTRIBUTEGROUPSORTORDER, objectTable);
            }
            return objResult;
        }

        //update admin product attribute is active status
        public DataSet AdminProductAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId)
        {
            DataSet objActive;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", groupTypeID);
                objectTable.Add("@AStatus", IsActive);
                objectTable.Add("@UserId", userId);

                objActive = objManager.ExecuteQuery(ADMINPRODUCTATTRIBUTEISACTIVESTATUS, objectTable);
            }
            return objActive;

        }


        //update admin category attribute is active status
        public DataSet AdminCategoryAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId)
        {
            DataSet objActive;
            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", groupTypeID);
                objectTable.Add("@AStatus", IsActive);
                objectTable.Add("@UserId", userId);

                objActive = objManager.ExecuteQuery(ADMINCATEGORYATTRIBUTEISACTIVESTATUS, objectTable);
            }
            return objActive;

        }

        //to update attribute from attributedetails table
        public string UpdateAttributeIsActive(int Id, bool IsActive,int UserID)
        {
            string objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@Id", Id);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@ModifiedBy", UserID);
                // Utility.ToString reduces the DataSet to the text of table 0, row 0, column 0. A
                // first cell of 1 gives "1", and a result with no table or no rows gives an empty
                // string.
                objResult = Utility.ToString(objManager.ExecuteQuery(UPDATEATTRIBUTEISACTIVE, objectTable));
            }
            return objResult;
        }

        //to delete ttribute from attributedetails table
        public DataSet DeleteAttribute(int attrID,int userId)
        {
            DataSet objResult;

            using (objManager = new DBManager(Application.DAL))
            {
                objectTable = new Hashtable();
                objectTable.Add("@Attrid", attrID);
                objectTable.Add("@UserId", userId);
                


                objResult = objManager.ExecuteQuery(DELETEATTRIBUTE, objectTable);
            }

            return objResult;
        }

        /// <summary>
        /// Besides the keys shared with SearchCategoryAttributes, typeID is added under the key
        /// Typeid.
        /// </summary>
        public DataSet SearchProductAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId,string filter, int typeID)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {

                  objectTable = new Hashtable();
                objectTable.Add("@name", name);
          objectTable.Add("@attrigrouptypeid", attrigrouptypeid); 
                objectTable.Add("@attritypeid", attrtypeid);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                objectTable.Add("Typeid", typeID);
                objResult = objManager.ExecuteQuery(SEARCHPRODUCTATTRIBUTES, objectTable);

            }
            return objResult;
        }

        /// <summary>
        /// Same search keys as SearchProductAttributes, without a type id.
        /// </summary>
        public DataSet SearchCategoryAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId, string filter)
        {
            DataSet objResult;
            using (objManager = new DBManager(Application.DAL))
            {

                objectTable = new Hashtable();
                objectTable.Add("@name", name);
                objectTable.Add("@attrigrouptypeid", attrigrouptypeid);
                objectTable.Add("@attritypeid", attrtypeid);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                objResult = objManager.ExecuteQuery(SEARCHCATAGORYATTRIBUTES, objectTable);

            }
            return objResult;
        }

        /// <summary>
        /// Disposes whatever manager the field still holds and clears both fields. A second Dispose
        /// finds objManager null and skips it, and a later public call simply creates a new manager
        /// and table.
        /// </summary>
        public void Dispose()
        {
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            if (objectTable != null)
            {
                objectTable = null;
            }
        }
    }
}
