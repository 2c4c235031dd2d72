/*
 * Declares the WCF REST contract that an implementing service class exposes for dealer-portal
 * product work: allowed and restricted item rules, catalog and shopping price rules, promotion
 * conditions, customer groups and assemblies. Every operation is an HTTP POST to its UriTemplate
 * path with a JSON response. Its arguments are read from one wrapped request body whose member
 * names are the parameter names as written. Operations marked Wrapped also wrap the response in an
 * object keyed by the method name plus Result, while WrappedRequest ones return the value bare.
 * The contract holds no state and sets no order of calls.
 */
using System;
using System.ServiceModel.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using RenreBex.BO;
using RenreBex.BO.Promotion;
using RenreBex.BO.DealerPortal;


namespace RenreBex.Service.DealerPortal
{
  /// <summary>
  /// With no Name or Namespace set, the contract takes the interface name and the default WCF
  /// namespace; with no access modifier, the interface is internal to the assembly.
  /// </summary>
  [ServiceContract]
    interface IDealerProduct
    {
     
        /// <summary>
        /// Wrapped on both sides: the body looks like
        /// {"websiteId":1,"searchName":"a","typeid":2,"_userId":3,"filter":"b"}, and the CustomGrid
        /// comes back under SearchDealerRestrictedandAllowdCustomerandCompanyResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SearchDealerRestrictedandAllowdCustomerandCompany", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid SearchDealerRestrictedandAllowdCustomerandCompany(int websiteId, string searchName, int typeid, int _userId, string filter);

        /// <summary>
        /// The key for the last argument is fliter as spelled here, and objpage arrives as a nested
        /// PageingSorting object; renaming either parameter changes what clients must send.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllowedAndRestrictedDealerItems", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetAllowedAndRestrictedDealerItems(int websiteId, int typeID, PageingSorting objpage, int userId, int customerid, int custGrpId, int companyId, string fliter);

        /// <summary>
        /// IsAllowed and IsRestricted are int, so clients send numbers rather than true or false;
        /// with WrappedRequest the string result is returned as a bare JSON string.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AllowedDealerRestrictedbtmCheck", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        string AllowedDealerRestrictedbtmCheck(int Websiteid, int typeId, int IsAllowed, int IsRestricted, int userId, int customerid, int custGrpId, int companyId);

        /// <summary>
        /// Returns a bare JSON array of Product, unlike the grid-returning searches around it.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerProductSearchForRestricted", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Product[] GetDealerProductSearchForRestricted(int websiteId, string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter);

        /// <summary>
        /// All five rule objects travel as separate members of one request body, so a single call
        /// carries product, category, supplier, location and assembly rules together; the int
        /// result is returned bare.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddDealerAllowedAndRestrictedRules", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        int AddDealerAllowedAndRestrictedRules(AllowedAndRestrictedRules.ProductRules objProductRules, AllowedAndRestrictedRules.CategoryRules objCategoryRules, AllowedAndRestrictedRules.SupplierRules objSupplierRules, AllowedAndRestrictedRules.LocationRules objLocationRules, AllowedAndRestrictedRules.AssembliesRules objAssemblyRules, int userId, int WebsiteId);

        /// <summary>
        /// Wrapped like the search at the top, so its grid is read from
        /// DealerSuplierLocationSearchForRestrictedResult rather than from the response root.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DealerSuplierLocationSearchForRestricted", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid DealerSuplierLocationSearchForRestricted(int websiteId, string settingName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter);

        /// <summary>
        /// A delete that answers with a CustomGrid, returned bare because only the request is
        /// wrapped; it takes no user id, unlike most operations here.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerAllRestrictedItems", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid DeleteDealerAllRestrictedItems(int typeId, int Resid, int customerid, int custGrpId, int companyId, int WebsiteId);

        /// <summary>
        /// Same inputs as GetDealerProductSearchForRestricted minus websiteId, on its own URI.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSearchForRestrictedDealer", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Product[] GetProductSearchForRestrictedDealer(string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter);

       /// <summary>
       /// Takes the same parameters as the shopping-rule grid below; only the URI and method tell
       /// the two apart.
       /// </summary>
       [OperationContract]
        [WebInvoke(UriTemplate = "/GetManageDealerCatalogPriceRules", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetManageDealerCatalogPriceRules(int websiteId, int ruleTypeID, PageingSorting objPage, int userId, string filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetManageDealerShoppingPriceRules", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetManageDealerShoppingPriceRules(int websiteId, int ruleTypeID, PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// isActive is a bool, so the body holds true or false; the string result comes back bare.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateIsactiveStatusByDealerRuleIDandTypeID", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        string UpdateIsactiveStatusByDealerRuleIDandTypeID(int WebsiteId, int ruleId, int ruleTypeId, bool isActive, int userid);

        /// <summary>
        /// Returns the Website business object rather than a status string, bare under
        /// WrappedRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerRuleByIDandTypeID", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website DeleteDealerRuleByIDandTypeID(int WebsiteId, int ruleId, int ruleTypeId, int userid);

        /// <summary>
        /// The fully qualified Website type is the same one imported through
        /// RenreBex.BO.DealerPortal. The qualification avoids a clash with any other Website type
        /// in scope.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerSalesRulesDetailsbyIDandRuleTypeId", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetDealerSalesRulesDetailsbyIDandRuleTypeId(int websiteId, int ruleId, int ruleTypeId, int userId, string filter);

        /// <summary>
        /// The groups array is sent under the key Groups, capitalized as the parameter is, next to
        /// ruleInfo and ruleTypeId.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdatedealerSalesRulePromotions", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Website SaveAndUpdatedealerSalesRulePromotions(int ruleTypeId, Website ruleInfo, Groups[] Groups, int userId);

        /// <summary>
        /// Takes only promotionId and ruleTypeId, with no website, user or filter key.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetConditionByDealerPromotionCondition", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        ConditionType[] GetConditionByDealerPromotionCondition(int promotionId, int ruleTypeId);

        /// <summary>
        /// The filter key here is Filter with a capital F, whereas most neighbours use filter.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetEditConditionByDealerPromotionCondition", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.Promotion.Condition GetEditConditionByDealerPromotionCondition(int WebsiteId, int ruleId, int ruleTypeId, int conditionId, int userId, string Filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveandupdateDealerPromotionConditionbyID", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Condition SaveandupdateDealerPromotionConditionbyID(int websiteid, Condition objCond, int ruleId, int userId);

        /// <summary>
        /// The URI is /GetCustomerGroupDetails, not the method name, so clients call that path; the
        /// keys are UserId and Filter as capitalized.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetCustomerGroupDetails", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Groups[] GetDealerCustomerGroupDetails(int UserId, string Filter);

        /// <summary>
        /// Paging and sorting come in objPage; the grid is returned bare.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerPromotionConditionByRuleIDandTypeID", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetDealerPromotionConditionByRuleIDandTypeID(int websiteid, int ruleID, int ruleTypeID, PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Keyed by ruleTypeID alone, with no user or website argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllDealerPromotionConditionField", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Condition[] GetAllDealerPromotionConditionField(int ruleTypeID);

        /// <summary>
        /// Served at /GetProductSearchForPromotions, a path without Dealer in it.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSearchForPromotions", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Product[] GetDealerProductSearchForPromotions(string typename, string typeValue, string searchText, int userId, string filter);

        /// <summary>
        /// Served at /DeletePromotionConditonByRuleID, spelled as written; the Condition result is
        /// returned bare.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeletePromotionConditonByRuleID", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Condition DeleteDealerPromotionConditonByRuleID(int websiteid, int ruleId, int ruleTypeId, int promotionId, int userid);

        /// <summary>
        /// Wrapped both ways; the Website object goes under objwebsite and the grid comes back
        /// under GetDealerManageAssembliesResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerManageAssemblies", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        CustomGrid GetDealerManageAssemblies(PageingSorting objPageSort, Website objwebsite, int userId, int AssemblyCatId, string filter);

        /// <summary>
        /// Save, update and delete of assemblies take the whole Website object plus a user id and
        /// wrap their results, so the saved Website is read from
        /// SaveDealerAssembliesandItemsResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveDealerAssembliesandItems", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Website SaveDealerAssembliesandItems(Website objwebsite, int userID);

        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateAssembliesandItemsDetailsById", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Website UpdateAssembliesandItemsDetailsById(Website objwebsite, int userId);

        /// <summary>
        /// Even this string result is wrapped, under DeleteDealerAssembliesResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerAssemblies", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string DeleteDealerAssemblies(Website objwebsite, int userId);

        /// <summary>
        /// Unlike the assembly calls around it, only the request is wrapped and RequestFormat is
        /// left unset.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerProductSearchForAssembly", Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Product[] GetDealerProductSearchForAssembly(string typename, string typeValue, string searchText, int userId, Website objWebsite,string filter);

        /// <summary>
        /// The key categoryId must hold a Product object, as the parameter type is Product, not a
        /// number.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerProductsAdvancedSearchForAssembly", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Product[] GetDealerProductsAdvancedSearchForAssembly(Product categoryId, Website objWebsite);

        /// <summary>
        /// Looks up by id, websiteId and userId; the Assemblies result is wrapped under
        /// DealerAssembliesandItemsDetilsByIdResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DealerAssembliesandItemsDetilsById", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        Assemblies DealerAssembliesandItemsDetilsById(int id, int websiteId, int userId);
    }
    
}
