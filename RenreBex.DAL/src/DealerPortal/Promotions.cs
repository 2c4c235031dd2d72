/*
 * Data access for dealer promotions. It covers catalog and shopping-cart price rules with their
 * paged lists, status changes, details, saving and deletion, plus the conditions attached to a
 * rule and the product search used to build them. Each method opens a DBManager on
 * Application.SCM, fills a new Hashtable of "@"-named parameters and runs one procedure named in
 * the constants. The DataSet or scalar comes back untouched. Rules and conditions are linked only
 * by the ruleId and ruleTypeId values the caller passes to each method. The class itself keeps
 * nothing between calls except the two overwritten fields.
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
    public class Promotions
    {
        #region "Declaration"
        /// <summary>
        /// Replaced by a new DBManager on every call and disposed when that call's using block
        /// ends; its value after a call is a disposed object.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Rebuilt for every call, because Hashtable.Add throws when the same key is added twice.
        /// </summary>
        Hashtable objectTable;
        #endregion

        #region "SP Name"
        /// <summary>
        /// Procedure names; each method uses exactly one, and every constant is used by one method.
        /// </summary>
        const string GETMANAGEDEALERCATALOGPRICERULES = "dealer.GetManageDealerCatalogPriceRules";
        const string GETMANAGEDEALERSHOPPINGPRICERULES = "dealer.GetManageDealerShoppingPriceRules";
        const string UPDATEISACTIVESTATUSBYDEALERRULEIDANDTYPEID = "dealer.UpdateIsactiveStatusByDealerRuleIDandTypeID";
        const string DELETEDEALERRULEBYIDANDTYPEID = "dealer.DeleteDealerRuleByIDandTypeID";
        const string GETDEALERSALESRULESDETAILSBYIDANDRULETYPEID = "dealer.GetDealerSalesRulesDetailsbyIDandRuleTypeId";
        const string SAVEANDUPDATEDEALERSALESRULEPROMOTIONS = "dealer.SaveAndUpdatedealerSalesRulePromotions";
        const string GETCONDITIONBYDEALERPROMOTIONCONDITION = "dealer.GetConditionByDealerPromotionCondition";
        const string GETEDITCONDITIONBYDEALERPROMOTIONCONDITION = "dealer.GetEditConditionByDealerPromotionCondition";
        const string SAVEANDUPDATEDEALERPROMOTIONCONDITIONBYID = "dealer.SaveandupdateDealerPromotionConditionbyID";
        const string GETDEALERCUSTOMERGROUPDETAILS = "dealer.GetDealerCustomerGroupDetails";
        const string GETDEALERPROMOTIONCONDITIONBYRULEIDANDTYPEID = "dealer.GetDealerPromotionConditionByRuleIDandTypeID";
        const string GETALLDEALERPROMOTIONCONDITIONFIELD = "dealer.GetAllDealerPromotionConditionField";
        const string GETPRODUCTSEARCHFORPROMOTIONS = "dealer.GetProductSearchForPromotions";
        const string DELETEPROMOTIONCONDITONBYRULEID = "dealer.DeleteDealerPromotionConditonByRuleID";
        #endregion

        #region "Methods"

        public DataSet GetManageDealerCatalogPriceRules(int websiteid, int ruleTypeID, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteid);
                objectTable.Add("@RuleTypeID", ruleTypeID);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);

                ds = objManager.ExecuteQuery(GETMANAGEDEALERCATALOGPRICERULES, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Same parameters and paging as GetManageDealerCatalogPriceRules; the only difference is
        /// the procedure it runs.
        /// </summary>
        public DataSet GetManageDealerShoppingPriceRules(int websiteid, int ruleTypeID, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteid);
                objectTable.Add("@RuleTypeID", ruleTypeID);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);

                ds = objManager.ExecuteQuery(GETMANAGEDEALERSHOPPINGPRICERULES, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// isActive is added as a bool, not converted to 0 or 1 here; the scalar result is returned
        /// through Utility.ToString.
        /// </summary>
        public string UpdateIsactiveStatusByDealerRuleIDandTypeID(int websiteId,int ruleId, int ruleTypeId, bool isActive, int userid)
        {
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteId", websiteId);
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@IsActive", isActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteScalar(UPDATEISACTIVESTATUSBYDEALERRULEIDANDTYPEID, objectTable));
            }
        }
        /// <summary>
        /// Identifies the rule by both ruleId and ruleTypeId, with websiteId and userid added; the
        /// procedure's result set is returned as is.
        /// </summary>
        public DataSet DeleteDealerRuleByIDandTypeID(int websiteId,int ruleId, int ruleTypeId, int userid)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteId", websiteId);
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@UserId", userid);

                ds = objManager.ExecuteQuery(DELETEDEALERRULEBYIDANDTYPEID, objectTable);
            }
            return ds;
        }
        public DataSet GetDealerSalesRulesDetailsbyIDandRuleTypeId(int websiteId, int ruleId, int ruleTypeId, int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteId", websiteId);
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@UserId", userId);

                ds = objManager.ExecuteQuery(GETDEALERSALESRULESDETAILSBYIDANDRULETYPEID, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// The three rule parts arrive as already-serialised strings and are not inspected; no
        /// website id is sent, unlike most methods in this class.
        /// </summary>
        public DataSet SaveAndUpdatedealerSalesRulePromotions(int ruleTypeId, string objSalesInfo, string objCustomerGroup, string objSaleRuleAction, int userId)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@SalesRule", objSalesInfo);
                objectTable.Add("@CustomerGroups", objCustomerGroup);
                objectTable.Add("@RuleActions", objSaleRuleAction);
                objectTable.Add("@UserId", userId);

                ds = objManager.ExecuteQuery(SAVEANDUPDATEDEALERSALESRULEPROMOTIONS, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Sends only the promotion id and rule type; no user, website or filter value is passed.
        /// </summary>
        public DataSet GetConditionByDealerPromotionCondition(int promotionId, int ruleTypeId)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PromotionId", promotionId);
                objectTable.Add("@RuleTypeID", ruleTypeId);

                ds = objManager.ExecuteQuery(GETCONDITIONBYDEALERPROMOTIONCONDITION, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// conditionId picks one condition under ruleId and ruleTypeId; Filter is forwarded as
        /// given, including null.
        /// </summary>
        public DataSet GetEditConditionByDealerPromotionCondition(int websiteid, int ruleId, int ruleTypeId, int conditionId, int userId,string Filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteId", websiteid);
                objectTable.Add("@RuleID", ruleId);
                objectTable.Add("@RuleTypeID", ruleTypeId);
                objectTable.Add("@ConditionId", conditionId);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", Filter);
                ds = objManager.ExecuteQuery(GETEDITCONDITIONBYDEALERPROMOTIONCONDITION, objectTable);
            }
            return ds;
        }
        public DataSet SaveandupdateDealerPromotionConditionbyID(int websiteid, string objCond, int ruleId, int userId)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteId", websiteid);
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@PromotionCondition", objCond);
                objectTable.Add("@UserId", userId);

                ds = objManager.ExecuteQuery(SAVEANDUPDATEDEALERPROMOTIONCONDITIONBYID, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Takes only the user and filter, so the result is not narrowed by website or rule.
        /// </summary>
        public DataSet GetDealerCustomerGroupDetails(int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);

                ds = objManager.ExecuteQuery(GETDEALERCUSTOMERGROUPDETAILS, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Paged list of the conditions under one rule; objPageSort must be non-null, and its four
        /// values are forwarded as is along with websiteid, ruleID and ruleTypeID.
        /// </summary>
        public DataSet GetDealerPromotionConditionByRuleIDandTypeID(int websiteid,int ruleID, int ruleTypeID, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteid",websiteid);
                objectTable.Add("@RuleId", ruleID);
                objectTable.Add("@RuleTypeID", ruleTypeID);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);

                ds = objManager.ExecuteQuery(GETDEALERPROMOTIONCONDITIONBYRULEIDANDTYPEID, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Needs only the rule type; the DataSet is returned unchanged.
        /// </summary>
        public DataSet GetAllDealerPromotionConditionField(int ruleTypeId)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleTypeId", ruleTypeId);

                ds = objManager.ExecuteQuery(GETALLDEALERPROMOTIONCONDITIONFIELD, objectTable);
            }
            return ds;

        }
        /// <summary>
        /// Unlike the product searches in the rules class, no customer, group or company id is
        /// sent, only type name, type value, search text, user and filter.
        /// </summary>
        public DataSet GetDealerProductSearchForPromotions(string typename, string typeValue, string searchText,int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@userId", userId);
                objectTable.Add("@filter", filter);
                ds = objManager.ExecuteQuery(GETPRODUCTSEARCHFORPROMOTIONS, objectTable);
            }
            return ds;
        }
        public DataSet DeleteDealerPromotionConditonByRuleID(int websiteid, int ruleId, int ruleTypeId, int promotionId, int userid)
        {
            using (objManager = new DBManager(Application.SCM))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteid);
                objectTable.Add("@PromotionConditionId", promotionId);
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@UserId", userid);

                return objManager.ExecuteQuery(DELETEPROMOTIONCONDITONBYRULEID, objectTable);
            }
        }

        #endregion
    }
}
