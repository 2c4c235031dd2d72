/*
 * Wraps the eseller-schema procedures behind promotions: catalog and shopping-cart price rules,
 * customer groups, sales-rule saves and lookups, action types, promotion conditions and product
 * search. Each method opens a DBManager for Application.Core in a using block, puts its arguments
 * into a Hashtable keyed by parameter name, runs one procedure and returns its DataSet. The rule
 * type id is passed to most calls, which lets the same procedures serve different rule kinds. The
 * manager and table fields are shared by all methods and replaced on every call, and Dispose
 * clears whatever the last call left.
 */
using System;
using RenreBex.DL;
using System.Data;
using RenreBex.BO;
using System.Collections;

namespace RenreBex.DAL
{
    /// <summary>
    /// Every public method follows the same open, fill, execute and return path, so a new procedure
    /// can be added by copying one method and adding a constant.
    /// </summary>
    public class Promotions : IDisposable
    {
        /// <summary>
        /// The two rule-listing constants name different procedures, though the methods that call
        /// them send identical parameters.
        /// </summary>
        private const string GETMANAGECATALOGPRICERULES = "eseller.GetManageCatalogPriceRules";
        private const string GETMANAGESHOPPINGCARTPRICERULES = "eseller.GetManageShoppingPriceRules";
        private const string GETCUSTOMERGROUPS = "eseller.GetCustomerGroupDetails";
        private const string SAVERULEANDACTIONRULES = "eseller.SaveAndUpdateSalesRulePromotions";
        private const string GETSALESRULEDETAILSBYIDANDTYPEID = "eseller.GetSalesRulesDetailsbyIDandRuleTypeId";
        private const string GETALLACTIONTYPE = "eseller.GetAllActionType";
        private const string UPDATEISACTIVESTATUSBYRULEIDANDTYPEID = "eseller.UpdateIsactiveStatusByRuleIDandTypeID";
        private const string DELETERULEBYIDANDTYPEID = "eseller.DeleteRuleByIDandTypeID";
        private const string GETPROMOTIONCONDITIONBYRULEIDANDTYPEID = "eseller.GetPromotionConditionByRuleIDandTypeID";
        private const string GETALLPROMOTIONCONDITIONFIELD = "eseller.GetAllPromotionConditionField";
        private const string GETCONDITIONBYPROMOTIONCONDITION = "eseller.GetConditionByPromotionCondition";
        private const string DELETEPROMOTIONCONDITONBYRULEID = "eseller.DeletePromotionConditonByRuleID";
        private const string SAVEANDUPDATEPROMOTIONCONDITIONBYID = "eseller.SaveandupdatePromotionConditionbyID";
        private const string GETEDITCONDITIONBYPROMOTIONCONDITION = "eseller.GetEditConditionByPromotionCondition";
        private const string GETPRODUCTSEARCHFORPROMOTIONS = "eseller.GetProductSearchForPromotions";


        /// <summary>
        /// Replaced by every method. The using block disposes it on return, and Dispose disposes it
        /// again if the field is still set.
        /// </summary>
        private DBManager objManager;
        /// <summary>
        /// Named objectTable here rather than objTable, the name the other data classes use. Each
        /// call rebuilds it, and a repeated key would make Hashtable.Add throw ArgumentException.
        /// </summary>
        private Hashtable objectTable;

        /// <summary>
        /// Paged list of catalog price rules. ruleTypeID goes along with the paging values, so one
        /// procedure can be shared across rule types.
        /// </summary>
        public DataSet GetManageCatalogPriceRules(int ruleTypeID, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleTypeID", ruleTypeID);
                // Paging values come straight from PageingSorting. If objPageSort is null, this
                // line throws and the using block still disposes the manager.
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETMANAGECATALOGPRICERULES, objectTable);
            }
        }

        /// <summary>
        /// Same parameters as GetManageCatalogPriceRules. Only the procedure name differs.
        /// </summary>
        public DataSet GetManageShoppingPriceRules(int ruleTypeID, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleTypeID", ruleTypeID);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETMANAGESHOPPINGCARTPRICERULES, objectTable);
            }
        }

        /// <summary>
        /// Customer groups for a user and filter, with no paging.
        /// </summary>
        public DataSet GetCustomerGroupDetails(int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETCUSTOMERGROUPS, objectTable);
            }
        }

        /// <summary>
        /// Releases the manager from the last call and nulls both fields. The checks make a
        /// repeated call a no-op.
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

        /// <summary>
        /// Sends the rule type, three string payloads for rule info, customer groups and actions,
        /// and the acting user in one procedure call. None of the strings are inspected here.
        /// </summary>
        public DataSet SaveAndUpdateSalesRulePromotions(int ruleTypeId, String objSalesInfo, String objCustomerGroup, String objSaleRuleAction, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@SalesRule", objSalesInfo);
                objectTable.Add("@CustomerGroups", objCustomerGroup);
                objectTable.Add("@RuleActions", objSaleRuleAction);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVERULEANDACTIONRULES, objectTable);
            }
        }

        /// <summary>
        /// This overload adds a filter; the next overload with the same name omits it. C# picks
        /// between them by argument count.
        /// </summary>
        public DataSet GetSalesRulesDetailsbyIDandRuleTypeId(int ruleId, int ruleTypeId, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@filter", filter);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETSALESRULEDETAILSBYIDANDTYPEID, objectTable);
            }
        }

        /// <summary>
        /// Lists the action types for one rule type and takes no user.
        /// </summary>
        public DataSet GetAllActionType(int ruleTypeId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleTypeId", ruleTypeId);
                return objManager.ExecuteQuery(GETALLACTIONTYPE, objectTable);
            }
        }

        /// <summary>
        /// Returns a DataSet rather than a scalar, unlike the group status update in ProductGroup.
        /// </summary>
        public DataSet UpdateIsactiveStatusByIDandTypeID(int ruleId, int ruleTypeId, Boolean isActive, int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@IsActive", isActive);
                objectTable.Add("@UserId", userid);
                return objManager.ExecuteQuery(UPDATEISACTIVESTATUSBYRULEIDANDTYPEID, objectTable);
            }
        }

        public DataSet GetSalesRulesDetailsbyIDandRuleTypeId(int ruleId, int ruleTypeId, int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@UserId", userid);
                return objManager.ExecuteQuery(DELETERULEBYIDANDTYPEID, objectTable);
            }
        }

        /// <summary>
        /// Paged list of conditions for one rule and rule type, with user and filter. A null
        /// objPageSort throws before the query runs.
        /// </summary>
        public DataSet GetPromotionConditionByRuleIDandTypeID(int ruleID, int ruleTypeID, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleId", ruleID);
                objectTable.Add("@RuleTypeID", ruleTypeID);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPROMOTIONCONDITIONBYRULEIDANDTYPEID, objectTable);
            }
        }

        /// <summary>
        /// Lists every condition field available for a rule type.
        /// </summary>
        public DataSet GetAllPromotionConditionField(int ruleTypeId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleTypeId", ruleTypeId);
                return objManager.ExecuteQuery(GETALLPROMOTIONCONDITIONFIELD, objectTable);
            }
        }

        public DataSet GetConditionByPromotionCondition(int promotionId, int ruleTypeId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PromotionId", promotionId);
                objectTable.Add("@RuleTypeID", ruleTypeId);
                return objManager.ExecuteQuery(GETCONDITIONBYPROMOTIONCONDITION, objectTable);
            }
        }

        public DataSet DeletePromotionConditonByRuleID(int ruleId, int ruleTypeId, int promotionId, int userid)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                // Hashtable does not keep insertion order, so the order of these Add calls does
                // not matter; only the key names link each value to its parameter.
                objectTable.Add("@PromotionConditionId", promotionId);
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@RuleTypeId", ruleTypeId);
                objectTable.Add("@UserId", userid);
                return objManager.ExecuteQuery(DELETEPROMOTIONCONDITONBYRULEID, objectTable);
            }
        }

        /// <summary>
        /// The condition string is passed unchanged, keyed to the rule, and no rule type is sent.
        /// </summary>
        public DataSet SaveandupdatePromotionConditionbyID(String objCond, int ruleId, int userId)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleId", ruleId);
                objectTable.Add("@PromotionCondition", objCond);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEPROMOTIONCONDITIONBYID, objectTable);
            }
        }

        /// <summary>
        /// Fetches one condition for editing by rule, rule type and condition id, with the usual
        /// user and filter.
        /// </summary>
        public DataSet GetEditConditionByPromotionCondition(int ruleId, int ruleTypeId, int conditionId, int userId, string Filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@RuleID", ruleId);
                objectTable.Add("@RuleTypeID", ruleTypeId);
                objectTable.Add("@ConditionId", conditionId);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", Filter);
                return objManager.ExecuteQuery(GETEDITCONDITIONBYPROMOTIONCONDITION, objectTable);
            }
        }

        /// <summary>
        /// Mirrors ProductGroup.GetProductSearchBySettings but has no group id and uses the eseller
        /// search procedure. The typename and typeValue pair selects the search setting, and
        /// searchText carries the free text.
        /// </summary>
        public DataSet GetProductSearchForPromotions(string typename, string typeValue, string searchText, int userId, string filter)
        {
            using (objManager = new DBManager(Application.Core))
            {
                objectTable = new Hashtable();
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@userId", userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTSEARCHFORPROMOTIONS, objectTable);
            }
        }
    }
}
