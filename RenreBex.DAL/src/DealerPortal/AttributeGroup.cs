/*
 * Wraps a set of stored procedures for web attribute groups and their group types. Each public
 * method builds a new Hashtable of parameters, opens a DBManager on the Global connection inside a
 * using block, runs one procedure through ExecuteQuery and returns the result. Both private fields
 * are replaced on every call, so an instance keeps only the manager and parameters of its most
 * recent call. By the time a method returns, that manager has already been disposed by its using
 * block. The returned DataSet is passed back untouched, except in the status update, which hands
 * it to Utility.ToString.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using RenreBex.BO;
using RenreBex.DL;
using RenreBex.Common;
namespace RenreBex.DAL.DealerPortal
{
    public class AttributeGroup : IDisposable
    {
        #region Private members

        /// <summary>
        /// Parameter table for the current call, keyed by parameter name with its @ prefix. A fresh
        /// Hashtable is made on each call, so Add never meets a key left over from an earlier call.
        /// Adding the same key twice within one method would throw ArgumentException.
        /// </summary>
        private Hashtable objectTable;
        /// <summary>
        /// Manager for the current call. After the using block ends, this field still refers to the
        /// disposed instance until Dispose sets it to null.
        /// </summary>
        private DBManager objManager;
        /// <summary>
        /// Schema-qualified procedure names, passed as the command to ExecuteQuery. Changing one
        /// changes what every method using it runs.
        /// </summary>
        private const string GETATTRIBUTEBYID = "core.GetAttributeByID";
        private const string SAVEANDUPDATEDEALERWEBATTRIBUTEGROUPTYPE = "dealer.SaveAndUpdateDealerWebAttributeGroupType";
        private const string GETDEALERATTRIBUTEGROUPTYPE = "dealer.GetDealerAttributeGroupType";
        private const string GETDEALERWEBSATTRIBUTEGROUPTYPEBYID = "dealer.GetDealerWebAttributeGroupTypebyID";
        /// <summary>
        /// Despite the constant's name, this is the procedure run by
        /// GetAdminAttributeGroupForDealer. GetDealerWebAttributeGroupTypebyID uses
        /// GETDEALERWEBSATTRIBUTEGROUPTYPEBYID instead.
        /// </summary>
        private const string GETDEALERWEBATTRIBUTEGROUPTYPEBYID = "dealer.GetAdminAttributeGroupForDealer";
        private const string GETWEBPRODUCTATTRIBUTEGROUPSFORDEALER = "dealer.GetWebProductAttributeGroupsForDealer";
        private const string SEARCHCATALOGWEBATTRIBUTES = "dealer.SearchCatalogWebAttributes";
        public const string UPDATEWEBATTRIBUTEISACTIVESTATUSBYID = "dealer.UpdateWebAttributeIsActiveStatusByID";
        private const string DELETEWEBATTRIBUTEGROUPTYPE = "dealer.DeleteWebAttributeGroupType";
        public const string WEBGROUPSORTORDER = "dealer.WebGroupSortorder";
        private const string DELETEWEBATTRIBUTEGROUP = "dealer.DeleteWebAttributeGroup";
        public const string GETALLWEBATTRIBUTEFORSORTING = "dealer.GetAllWebAttributeGroupsForSorting";

        public const string GETWEBATTRIBUTEGROUPSORTORDER = "dealer.GetWebAttributeGroupSortOrder";

        public const string WEBATTRIBUTESORTORDERBYWEBSITEID = "dealer.WebAttributesortOrderbyWebsiteId";
        #endregion

        #region Attribute Group

        public DataSet SaveAndUpdateDealerWebAttributeGroupType(string objxml,string objAttrixml, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                objectTable = new Hashtable();
                objectTable.Add("@WebGroupDetails", objxml);
                objectTable.Add("@AttributeDetails", objAttrixml);
                objectTable.Add("@userId",userId);

                return this.objManager.ExecuteQuery(SAVEANDUPDATEDEALERWEBATTRIBUTEGROUPTYPE, objectTable);
            }
        }

        /// <summary>
        /// Looks up by id through the core-schema procedure, the only procedure in this class
        /// outside the dealer schema.
        /// </summary>
        public DataSet GetAttributeByIDForDealer(int id, int userId)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                objectTable = new Hashtable();
                objectTable.Add("@id",id);
                objectTable.Add("@userId", userId);

                return this.objManager.ExecuteQuery(GETATTRIBUTEBYID, objectTable);
            }
        }
        public DataSet GetWebProductAttributeGroupsForDealer(int grouptypeID, int websiteid, PageingSorting objPageSort,int userId,string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@attrigrouptypeid", grouptypeID);
                objectTable.Add("@index", objPageSort.Index);
                objectTable.Add("@recordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@orderBy", objPageSort.OrderBy);
                objectTable.Add("@isAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);

                return this.objManager.ExecuteQuery(GETWEBPRODUCTATTRIBUTEGROUPSFORDEALER, objectTable);

            }
        }
        /// <summary>
        /// Uses the same paging keys as GetWebProductAttributeGroupsForDealer but sends no website
        /// id. It runs the procedure held in GETDEALERWEBATTRIBUTEGROUPTYPEBYID.
        /// </summary>
        public DataSet GetAdminAttributeGroupForDealer(int grouptypeID, PageingSorting objPageSort, int userId,string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@attrigrouptypeid", grouptypeID);
                objectTable.Add("@index", objPageSort.Index);
                objectTable.Add("@recordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@orderBy", objPageSort.OrderBy);
                objectTable.Add("@isAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return this.objManager.ExecuteQuery(GETDEALERWEBATTRIBUTEGROUPTYPEBYID, objectTable);

            }
        }

        public DataSet GetDealerAttributeGroupType(int websiteid, PageingSorting objPageSort,int userId,string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                // This procedure takes differently spelled paging keys (@PageIndex,
                // @RecordPerPage, @OrderByCol, @IsAsc) from the two methods above. Parameter code
                // copied between them must keep each procedure's own key names.
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);

                return this.objManager.ExecuteQuery(GETDEALERATTRIBUTEGROUPTYPE, objectTable);

            }
        }

        public DataSet GetDealerWebAttributeGroupTypebyID(int groupTypeId, int websiteid,int UserId,string xml)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", groupTypeId);
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@userId", UserId);
                objectTable.Add("@xml", xml);

                return this.objManager.ExecuteQuery(GETDEALERWEBSATTRIBUTEGROUPTYPEBYID, objectTable);
            }
        }

        public DataSet SearchCatalogWebAttributesForDealer(int websiteid, string searchValue, int attributeTypeID, int grouptypeid,int userId,string productXmlFilter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@searchtext", searchValue);
                objectTable.Add("@attributetypeid", attributeTypeID);
                objectTable.Add("@grouptypeid", grouptypeid);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", productXmlFilter);
                return this.objManager.ExecuteQuery(SEARCHCATALOGWEBATTRIBUTES, objectTable);
            }
        }

        /// <summary>
        /// Returns a string, not a DataSet: the DataSet from the procedure goes straight to
        /// Utility.ToString, and that result is returned.
        /// </summary>
        public string UpdateDealerWebAttributeIsActiveStatusbyId(int webAttributeGroupId, bool IsActive, int websiteid,int userid,string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@WebAttributeGroupID", webAttributeGroupId);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@UserId", userid);
                objectTable.Add("@filter", filter);
                return Utility.ToString(this.objManager.ExecuteQuery(UPDATEWEBATTRIBUTEISACTIVESTATUSBYID, objectTable));
            }
            
        }

        /// <summary>
        /// Deletes by group type, scoped by website, user and filter. Whatever the procedure
        /// returns comes back as the DataSet.
        /// </summary>
        public DataSet DeleteDealerWebAttributeGroupType(int grouptypeID, int websiteid, int userid,string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@GroupTypeId", grouptypeID);
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@userId", userid);
                objectTable.Add("@filter", filter);

                return this.objManager.ExecuteQuery(DELETEWEBATTRIBUTEGROUPTYPE, objectTable);
            }
        }

        public DataSet DealerWebGroupsortOrder(string objxml ,int userid)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@GroupID", objxml);
                objectTable.Add("@userid", userid);
                return this.objManager.ExecuteQuery(WEBGROUPSORTORDER, objectTable);

            }
        }

        public DataSet DeleteDealerWebAttributeGroup(int GroupID,int websiteid,int userId,string filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@groupid", GroupID);
                objectTable.Add("@websiteid", websiteid);
                objectTable.Add("@userid", userId);
                objectTable.Add("@filter", filter);
                return this.objManager.ExecuteQuery(DELETEWEBATTRIBUTEGROUP, objectTable);
            }
        }

        /// <summary>
        /// The only method here that sends no user id or filter; just the group id and website id
        /// are passed.
        /// </summary>
        public DataSet GetAllDealerWebAttributeGroupsForSorting(int groupid, int websiteid)
        {

            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                this.objectTable = new Hashtable();
                objectTable.Add("@groupid", groupid);
                objectTable.Add("@websiteid", websiteid);
                return this.objManager.ExecuteQuery(GETALLWEBATTRIBUTEFORSORTING, objectTable);
            }
        }


        /// <summary>
        /// Reads the current sort order for a website, scoped by user and filter. No paging
        /// parameters are sent.
        /// </summary>
        public DataSet GetWebAttributeGroupSortOrder(int websiteID,int UserId,string Filter)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {

                this.objectTable = new Hashtable();
                objectTable.Add("@websiteID", websiteID);
                objectTable.Add("@UserId", UserId);
                objectTable.Add("@Filter", Filter);

                return this.objManager.ExecuteQuery(GETWEBATTRIBUTEGROUPSORTORDER, objectTable);
            }

        }

        public DataSet WebAttributesortOrderbyWebsiteId(string objInfo, int WebsiteId, int userid)
        {
            using (objManager = new DBManager(RenreBex.DL.Application.Global))
            {
                this.objectTable = new Hashtable();
                objectTable.Add("@xml", objInfo);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@UserId", userid);

                return this.objManager.ExecuteQuery(WEBATTRIBUTESORTORDERBYWEBSITEID, objectTable);
            }
        }
        #endregion

        #region Implement IDisposable

        #region - Implement IDisposable -

        /// <summary>
        /// Releases whatever the last call left in the fields: the manager gets Dispose called on
        /// it again (its using block already disposed it) and is set to null, and the table
        /// reference is dropped. A second call finds both fields null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (this.objManager != null)
            {
                this.objManager.Dispose();
                this.objManager = null;
            }

            if (this.objectTable != null)
            {
                this.objectTable = null;
            }
        }

        #endregion

        #endregion
    }
}
