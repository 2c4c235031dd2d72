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
                return _objCondition.DeleteDealerPromotionConditonByRuleID(websiteid, ruleId, ruleTypeId, promotionId, userid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }


        }
    
    }
}
