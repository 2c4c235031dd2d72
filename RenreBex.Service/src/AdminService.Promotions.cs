/*
 * Exposes promotion and price-rule operations on AdminService by passing each call, with its
 * arguments unchanged, to a business-layer Promotions object. The first four methods use
 * BLL.DealerPortal.Promotions and the methods in the Promotion region use BLL.Promotions, so a
 * Dealer-prefixed method and its unprefixed counterpart reach different business classes even when
 * their signatures match. Each method builds its own business object, so the methods share no
 * state and can be called in any order. Every method follows one pattern: make the call and return
 * its result as is, or log the exception through Log.Instance and rethrow it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.Service.Admin;
using RenreBex.BLL;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.Service
{
      public partial class AdminService
    {
        /// <summary>
        /// Dealer counterpart of GetPromotionConditionByRuleIDandTypeID that also takes a website
        /// id; no argument is checked here, so a null objPage or filter reaches the business layer
        /// unchanged.
        /// </summary>
        public BO.CustomGrid GetDealerPromotionConditionByRuleIDandTypeID(int webisteid, int ruleID, int ruleTypeID, BO.PageingSorting objPage, int userId, string filter)
        {

            try
            {
                // A new business-layer object is made on every call, so no state is shared between
                // requests on this service instance.
                BLL.DealerPortal.Promotions _objPromotions = new BLL.DealerPortal.Promotions();
                return _objPromotions.GetDealerPromotionConditionByRuleIDandTypeID(webisteid, ruleID, ruleTypeID, objPage, userId, filter);
            }
            catch (Exception exc)
            {
                // Every exception is logged here before it leaves the service, so failures are
                // recorded even when the caller discards the fault.
                Log.Instance.Write(exc);
                // A bare throw keeps the original stack trace, so the log and the caller see the
                // same failure; throw exc would reset it.
                throw;
            }

        }

        /// <summary>
        /// Lists the condition fields available for one rule type; the result comes straight from
        /// the business layer unchanged.
        /// </summary>
        public BO.Promotion.Condition[] GetAllDealerPromotionConditionField(int ruleTypeID)
        {

            try
            {
                // ruleTypeID is not range-checked at this layer; any value, including zero or a
                // negative number, is passed on as given.
                BLL.DealerPortal.Promotions _objCondition = new BLL.DealerPortal.Promotions();
                return _objCondition.GetAllDealerPromotionConditionField(ruleTypeID);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }

        }

        /// <summary>
        /// Product search for promotions; all filtering is done by the business layer, this layer
        /// only passes the arguments through.
        /// </summary>
        public BO.Product[] GetDealerProductSearchForPromotions(string typename, string typeValue, string searchText, int userId, string filter)
        {

            try
            {
                BLL.DealerPortal.Promotions _objCondition = new BLL.DealerPortal.Promotions();
                // Same signature as GetProductSearchForPromotions, but this call goes to the
                // dealer-portal business class, so the two may return different results for the
                // same input.
                return _objCondition.GetDealerProductSearchForPromotions(typename, typeValue, searchText, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }

        }



        /// <summary>
        /// Returns the Condition object produced by the business layer rather than a status flag.
        /// </summary>
        public BO.Promotion.Condition DeleteDealerPromotionConditonByRuleID(int websiteid, int ruleId, int ruleTypeId, int promotionId, int userid)
        {


            try
            {
                BLL.DealerPortal.Promotions _objCondition = new BLL.DealerPortal.Promotions();
                // The website id, which the non-dealer DeletePromotionConditonByRuleID lacks,
                // comes first; all five arguments are int, so a swapped pair would still compile
                // and act on the wrong rule or promotion.
                return _objCondition.DeleteDealerPromotionConditonByRuleID(websiteid, ruleId, ruleTypeId, promotionId, userid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }


        }
    
        #region Promotion

        /// <summary>
        /// Catalog and shopping price rules are listed through separate business methods that take
        /// identical arguments; ruleTypeID is forwarded as given rather than fixed per method.
        /// </summary>
        public BO.CustomGrid GetManageCatalogPriceRules(int ruleTypeID, BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetManageCatalogPriceRules(ruleTypeID, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Shopping-rule counterpart of GetManageCatalogPriceRules; objPage carries the paging and
        /// sorting request and is not checked for null here.
        /// </summary>
        public BO.CustomGrid GetManageShoppingPriceRules(int ruleTypeID, BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetManageShoppingPriceRules(ruleTypeID, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// One entry point handles both insert and update, and the business layer decides which
        /// happens; Groups is forwarded as the whole array with no filtering or null check.
        /// </summary>
        public BO.Promotion.Information SaveAndUpdateSalesRulePromotions(int ruleTypeId, BO.Promotion.Information ruleInfo, BO.Groups[] Groups, int userId)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.SaveAndUpdateSalesRulePromotions(ruleTypeId, ruleInfo, Groups, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns BO.Groups entries, the same type SaveAndUpdateSalesRulePromotions accepts in its
        /// Groups argument; UserId and Filter are forwarded as given.
        /// </summary>
        public BO.Groups[] GetCustomerGroupDetails(int UserId, string Filter)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetCustomerGroupDetails(UserId, Filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads one rule selected by the ruleId and ruleTypeId pair, the same pair that the
        /// status-update and delete methods below take.
        /// </summary>
        public BO.Promotion.Information GetSalesRulesDetailsbyIDandRuleTypeId(int ruleId, int ruleTypeId, int userId, string filter)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetSalesRulesDetailsbyIDandRuleTypeId(ruleId, ruleTypeId, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Action types are looked up by rule type alone, with no user or filter argument.
        /// </summary>
        public BO.Promotion.ActionType[] GetAllActionType(int ruleTypeId)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetAllActionType(ruleTypeId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Changes the active flag instead of deleting the rule; like the delete below, it returns
        /// a BO.Promotion.Information rather than a bool, so callers read the outcome from that
        /// object.
        /// </summary>
        public BO.Promotion.Information UpdateIsactiveStatusByIDandTypeID(int ruleId, int ruleTypeId, bool isActive, int userid)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.UpdateIsactiveStatusByIDandTypeID(ruleId, ruleTypeId, isActive, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The arguments are ruleId, ruleTypeId and userid in that order, all int, so swapping two
        /// of them would still compile and target the wrong rule.
        /// </summary>
        public BO.Promotion.Information DeleteRuleByIDandTypeID(int ruleId, int ruleTypeId, int userid)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.DeleteRuleByIDandTypeID(ruleId, ruleTypeId, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Non-dealer form of the condition grid query at the top of the file, without a website
        /// id.
        /// </summary>
        public BO.CustomGrid GetPromotionConditionByRuleIDandTypeID(int ruleID, int ruleTypeID, BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetPromotionConditionByRuleIDandTypeID(ruleID, ruleTypeID, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Shares its signature with GetAllDealerPromotionConditionField but calls BLL.Promotions
        /// instead of the dealer-portal class.
        /// </summary>
        public BO.Promotion.Condition[] GetAllPromotionConditionField(int ruleTypeID)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetAllPromotionConditionField(ruleTypeID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Takes promotionId before ruleTypeId, unlike the rule-first argument order used by most
        /// other methods here.
        /// </summary>
        public BO.Promotion.ConditionType[] GetConditionByPromotionCondition(int promotionId, int ruleTypeId)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetConditionByPromotionCondition(promotionId, ruleTypeId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the Condition produced by the business layer, as the dealer variant does, rather
        /// than a success flag.
        /// </summary>
        public BO.Promotion.Condition DeletePromotionConditonByRuleID(int ruleId, int ruleTypeId, int promotionId, int userid)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.DeletePromotionConditonByRuleID(ruleId, ruleTypeId, promotionId, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// ruleId is passed alongside objCond rather than read from it at this layer; objCond is
        /// not checked for null before the call.
        /// </summary>
        public BO.Promotion.Condition SaveandupdatePromotionConditionbyID(BO.Promotion.Condition objCond, int ruleId, int userId)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.SaveandupdatePromotionConditionbyID(objCond, ruleId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Fetches one condition for editing, identified by conditionId within the given rule and
        /// rule type; Filter is forwarded unchanged.
        /// </summary>
        public BO.Promotion.Condition GetEditConditionByPromotionCondition(int ruleId, int ruleTypeId, int conditionId, int userId, string Filter)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetEditConditionByPromotionCondition(ruleId, ruleTypeId, conditionId, userId, Filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Non-dealer product search; typename, typeValue and searchText are passed on with no
        /// trimming or empty-string check at this layer.
        /// </summary>
        public BO.Product[] GetProductSearchForPromotions(string typename, string typeValue, string searchText, int userId, string filter)
        {
            try
            {
                BLL.Promotions objBll = new BLL.Promotions();
                return objBll.GetProductSearchForPromotions(typename, typeValue, searchText, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion

    }
}
