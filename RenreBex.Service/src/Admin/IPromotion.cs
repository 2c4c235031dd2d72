/*
 * Declares the HTTP endpoints for the admin promotion screens. They cover catalog and shopping
 * price rule grids, saving rules, switching them on or off, deleting them, the conditions attached
 * to a rule, and product lookup for promotions. Every operation is a POST. Its parameters arrive
 * as one JSON object keyed by the parameter names (WrappedRequest), and the result comes back as
 * bare JSON. Most calls name a rule by the pair ruleId and ruleTypeId rather than by id alone.
 * Many calls also pass a userId and a filter string through to the implementing service. Renaming
 * a parameter changes the JSON key that clients must send.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex;
using RenreBex.BO;
using System.Data;
using System.Data.SqlClient;
using RenreBex.BO.Promotion;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Only members marked [OperationContract] become endpoints, and each UriTemplate below is the
    /// path clients post to.
    /// </summary>
    [ServiceContract]
    interface IPromotion
    {


        #region Managecatelogrule

        /// <summary>
        /// This has the same parameter list as GetManageShoppingPriceRules. The two differ only by
        /// URI, so the path chooses the endpoint, while ruleTypeID still travels in the body.
        /// objPage carries the paging and sorting, and the rows return inside a CustomGrid.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetManageCatalogPriceRules", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        CustomGrid GetManageCatalogPriceRules(int ruleTypeID, PageingSorting objPage, int userId, string filter);
        #endregion

        #region ManageShoppringRule
        [WebInvoke(UriTemplate = "/GetManageShoppingPriceRules", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        CustomGrid  GetManageShoppingPriceRules(int ruleTypeID, PageingSorting objPage, int userId, string filter);

        #endregion


        #region "GetAll,Get,Save & Update Sales Rule"

        /// <summary>
        /// A single endpoint serves both insert and update. The body carries the rule as ruleInfo
        /// and the customer groups under the key "Groups", whose capital letter must match exactly.
        /// The saved rule comes back as Information.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveAndUpdateSalesRulePromotions", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]
        
       Information SaveAndUpdateSalesRulePromotions(int ruleTypeId, Information ruleInfo, Groups[] Groups, int userId);


        /// <summary>
        /// The body keys here are "UserId" and "Filter", capitalised unlike the camelCase keys of
        /// the neighbouring operations.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetCustomerGroupDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        Groups[] GetCustomerGroupDetails(int UserId, string Filter);

        #endregion

        #region "Get Sales Rule Details by ID and type ID"
        /// <summary>
        /// Returns one rule's Information, looked up by the id and type pair. userId and filter are
        /// sent as well.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetSalesRulesDetailsbyIDandRuleTypeId", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        Information GetSalesRulesDetailsbyIDandRuleTypeId(int ruleId, int ruleTypeId, int userId, string filter);
        #endregion



        #region "Get All Action Type"

        /// <summary>
        /// Takes only ruleTypeId, with no user or filter. It returns the BO.Promotion ActionType
        /// array for that rule type.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllActionType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        BO.Promotion.ActionType[] GetAllActionType(int ruleTypeId);

        #endregion

        #region "Update Is Active status"
        /// <summary>
        /// Sets the isActive flag of the rule named by the id and type pair. The result comes back
        /// as Information.
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdateIsactiveStatusByIDandTypeID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
       Information UpdateIsactiveStatusByIDandTypeID(int ruleId, int ruleTypeId, bool isActive, int userid);

        #endregion


        #region "Delete Rule by Id"

        /// <summary>
        /// Deletes by the id and type pair. The outcome is returned as Information rather than a
        /// bare flag.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeleteRuleByIDandTypeID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
     
        
        Information DeleteRuleByIDandTypeID(int ruleId, int ruleTypeId, int userid);
        #endregion


        #region ManageConditions
        /// <summary>
        /// Lists the conditions of one rule as a paged CustomGrid, sorted and paged by objPage.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetPromotionConditionByRuleIDandTypeID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        CustomGrid GetPromotionConditionByRuleIDandTypeID(int ruleID, int ruleTypeID, PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Keyed only by ruleTypeID, so the Condition array it returns does not depend on a
        /// particular rule.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllPromotionConditionField", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
         Condition[] GetAllPromotionConditionField(int ruleTypeID);


        /// <summary>
        /// Takes a promotionId and ruleTypeId, with no userId, and returns ConditionType entries.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetConditionByPromotionCondition", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        ConditionType[] GetConditionByPromotionCondition(int promotionId, int ruleTypeId);

        /// <summary>
        /// Needs ruleId, ruleTypeId and promotionId together to pick the condition to remove. It
        /// returns a Condition.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeletePromotionConditonByRuleID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        Condition DeletePromotionConditonByRuleID(int ruleId, int ruleTypeId, int promotionId,int userid);


        /// <summary>
        /// Posts the whole Condition object plus the owning ruleId. No separate ruleTypeId is sent,
        /// unlike the other condition calls.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveandupdatePromotionConditionbyID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        Condition SaveandupdatePromotionConditionbyID(Condition objCond, int ruleId, int userId);

        /// <summary>
        /// Fetches a single condition for editing, addressed by ruleId, ruleTypeId and conditionId.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetEditConditionByPromotionCondition", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]

        Condition GetEditConditionByPromotionCondition(int ruleId, int ruleTypeId, int conditionId, int userId, string Filter);
        #endregion



        /// <summary>
        /// The search is driven by three strings: typename, typeValue and searchText. It returns
        /// matching Product records for use in promotions.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetProductSearchForPromotions", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]

        Product[] GetProductSearchForPromotions(string typename, string typeValue, string searchText, int userId, string filter);

    }
}
