/*
 * Thin data-access methods for dealer product rules: allowed and restricted items for a customer,
 * customer group or company, searches for those rules, and saving or deleting them. Every public
 * method works the same way. It opens a DBManager on Application.SCM, fills a fresh Hashtable that
 * maps "@"-prefixed parameter names to the caller's values, runs one named procedure and hands
 * back the DataSet or scalar unchanged. No method depends on another, so they can be called in any
 * order. The only state is the two fields, which each call overwrites.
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
    public class Product
    {
        #region "Declaration"
        /// <summary>
        /// Reassigned in every method's using block and disposed when that block ends; afterwards
        /// the field still points at the disposed manager, so it carries nothing usable into the
        /// next call.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// A new Hashtable is created at the start of every call so keys from an earlier call
        /// cannot collide; Hashtable.Add throws on a repeated key, so each parameter name may be
        /// added only once per call.
        /// </summary>
        Hashtable objTable;
        #endregion

        #region "SP Name"
        /// <summary>
        /// Procedure names given to DBManager; each method below uses exactly one of them.
        /// </summary>
        const string SEARCHDEALERRESTRICTEDANDALLOWDCUSTOMERANDCOMPANY = "dealer.SearchDealerRestrictedandAllowdCustomerandCompany";
        const string GETALLOWEDANDRESTRICTEDDEALERITEMS = "dealer.GetAllowedAndRestrictedDealerItems";
        const string ALLOWEDDEALERRESTRICTEDRADIOBUTTOM = "dealer.AllowedDealerRestrictedRadioButtom";
        const string GETDEALERPRODUCTSEARCHFORRESTRICTED = "dealer.GetDealerProductSearchForRestricted";
        const string ADDDEALERALLOWEDANDRESTRICTEDRULES = "dealer.AddDealerAllowedAndRestrictedRules";
        const string SEARCHSUPPLIERRESTRICTED = "dealer.SearchSupplierRestricted";
        const string DELETEDEALERALLRESTRICTEDITEMS = "dealer.DeleteDealerAllRestrictedItems";
        const string GETPRODUCTSEARCHFORRESTRICTEDEALER = "dealer.GetProductSearchForRestrictedDealer";
        #endregion


        #region "Methods"

        /// <summary>
        /// All five arguments go into the table as given, so a null searchName or filter is passed
        /// on as null rather than replaced.
        /// </summary>
        public DataSet SearchDealerRestrictedandAllowdCustomerandCompany(int websiteId,string searchName, int typeid, int _userId,string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@WebsiteId", websiteId);
                objTable.Add("@name", searchName);
                objTable.Add("@typeid", typeid);
                objTable.Add("@UserId", _userId);
                objTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(SEARCHDEALERRESTRICTEDANDALLOWDCUSTOMERANDCOMPANY, objTable);
            }
            return ds;
        }
        public DataSet GetAllowedAndRestrictedDealerItems(int websiteId,int typeID, PageingSorting objPageSort, int userId, int customerid, int custGrpId, int companyId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))    
            {
                objTable = new Hashtable();
                objTable.Add("@websiteId", websiteId);
                objTable.Add("@customerid", customerid);
                objTable.Add("@customerGroupID", custGrpId);
                objTable.Add("@customerCompanyID", companyId);
                objTable.Add("@typeID", typeID);

                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);

                ds = objManager.ExecuteQuery(GETALLOWEDANDRESTRICTEDDEALERITEMS, objTable);
            }
            return ds;
        }
        /// <summary>
        /// Returns the single scalar from ExecuteScalar passed through Utility.ToString; the return
        /// is inside the using block, and C# disposes the manager only after that value has been
        /// produced.
        /// </summary>
        public string AllowedDealerRestrictedbtmCheck(int websiteid,int typeId, int IsAllowed, int IsRestricted,int userId, int customerid, int custGrpId, int companyId)
        {
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@WebsiteId", websiteid);
                objTable.Add("@customerid", customerid);
                objTable.Add("@customerGroupID ", custGrpId);
                objTable.Add("@customerCompanyID ", companyId);
                objTable.Add("@typeId", typeId);
                objTable.Add("@IsAllowed", IsAllowed);
                objTable.Add("@IsRestricted", IsRestricted);

                return Utility.ToString(objManager.ExecuteScalar(ALLOWEDDEALERRESTRICTEDRADIOBUTTOM, objTable));
            }
        }
        /// <summary>
        /// Sends nine parameters and returns the resulting DataSet as is; the customer, group and
        /// company ids identify whose rules the search is run against.
        /// </summary>
        public DataSet GetDealerProductSearchForRestricted(int websiteId, string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@WebsiteId", websiteId);
                objTable.Add("@typename", typename);
                objTable.Add("@typeValue", typeValue);
                objTable.Add("@productsearchvalue", searchText);
                objTable.Add("@customerid", customerid);
                objTable.Add("@customerCompanyID", custGrpId);
                objTable.Add("@customerGroupID", companyId);
                objTable.Add("@userId", _userId);
                objTable.Add("@filter", filter);
                ds = objManager.ExecuteQuery(GETDEALERPRODUCTSEARCHFORRESTRICTED, objTable);
            }
            return ds;
        }
        /// <summary>
        /// xmlObject travels as one string parameter and is not parsed or checked here; userId and
        /// websiteid go alongside it.
        /// </summary>
        public DataSet AddDealerAllowedAndRestrictedRules(string xmlObject, int userId, int websiteid)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@xmlAllowedAndRestricted", xmlObject);
                objTable.Add("@UserId", userId);
                objTable.Add("@websiteId", websiteid);

                ds = objManager.ExecuteQuery(ADDDEALERALLOWEDANDRESTRICTEDRULES, objTable);
            }
            return ds;
        }
        public DataSet DealerSuplierLocationSearchForRestricted(int websiteId, string searchName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@websiteId", websiteId);
                objTable.Add("@name", searchName);
                objTable.Add("@typeid", typeid);
                objTable.Add("@UserId", _userId);
                objTable.Add("@cusid", customerid);
                objTable.Add("@comid", companyId);
                objTable.Add("@cusGrp", custGrpId);
                objTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(SEARCHSUPPLIERRESTRICTED, objTable);
            }
            return ds;
        }
        /// <summary>
        /// The DataSet is returned from inside the using block; the manager is disposed after
        /// ExecuteQuery has completed and its result has been taken.
        /// </summary>
        public DataSet DeleteDealerAllRestrictedItems(int typeId, int ResId, int customerid, int custGrpId, int companyId,int websiteid)
        {
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@typeId", typeId);
                objTable.Add("@ResID", ResId);
                objTable.Add("@customerid", customerid);
                objTable.Add("@customerGroupID", custGrpId);
                objTable.Add("@customerCompanyID", companyId);
                objTable.Add("@WebsiteId", websiteid);

                return objManager.ExecuteQuery(DELETEDEALERALLRESTRICTEDITEMS, objTable);
            }
        }
        /// <summary>
        /// Same parameter set as GetDealerProductSearchForRestricted except that no website id is
        /// sent.
        /// </summary>
        public DataSet GetProductSearchForRestrictedDealer(string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@typename", typename);
                objTable.Add("@typeValue", typeValue);
                objTable.Add("@productsearchvalue", searchText);
                objTable.Add("@customerid", customerid);
                objTable.Add("@customerCompanyID", custGrpId);
                objTable.Add("@customerGroupID", companyId);
                objTable.Add("@userId", _userId);
                objTable.Add("@filter", filter);
                ds = objManager.ExecuteQuery(GETPRODUCTSEARCHFORRESTRICTEDEALER, objTable);
            }
            return ds;
        }
        #endregion
    }
}
