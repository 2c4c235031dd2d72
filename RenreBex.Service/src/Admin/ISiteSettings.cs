/*
 * Declares the HTTP endpoints for site administration: setting groups, country active and default
 * flags, storefronts, metadata settings and per-storefront product inventory. Every operation is a
 * POST with a JSON reply. The country flag updates and the three inventory grid and detail calls
 * use Wrapped, so their replies are enveloped under "<MethodName>Result". The rest use
 * WrappedRequest and return bare JSON. Request keys are the parameter names exactly as written,
 * and their casing varies from call to call.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex;
using RenreBex.BO;
using System.Data.SqlClient;
using RenreBex.BO.SiteSettings;


namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Several methods return BO.SiteSettings.SiteSetting by its full name. The other site-settings
    /// types are used through the RenreBex.BO.SiteSettings import.
    /// </summary>
    [ServiceContract]
    interface ISiteSettings
    {
        #region "Site Settings Contract"

        /// <summary>
        /// Returns a single SiteSettingGroupType for the given groupID, not an array.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllSiteSettingsByGroupID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        SiteSettingGroupType GetAllSiteSettingsByGroupID(int groupID, int userId);


        /// <summary>
        /// Posts an array of settings under the key "objInfo" but returns only one SiteSetting, so
        /// the whole batch yields a single result object.
        /// </summary>
        [WebInvoke(UriTemplate = "/SaveAndUpdateSiteSetting", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        BO.SiteSettings.SiteSetting SaveAndUpdateSiteSetting(BO.SiteSettings.SiteSetting[] objInfo, int userId);


        /// <summary>
        /// Lists every setting group type, keyed only by the caller's userId.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllSiteSettingGroupType", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        SiteSettingGroupType[] GetAllSiteSettingGroupType(int userId);
        #endregion

        /// <summary>
        /// Countries are returned here as a paged CustomGrid, unlike the plain Country array from
        /// GetCountryList in the shopper contract.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetAllCountryforSiteSettings", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        CustomGrid GetAllCountryforSiteSettings(PageingSorting objPage, int userId, string filter);

        #region "Update Country IsActive Status"

        /// <summary>
        /// The reply is a string wrapped as {"UpdateCountryIsActiveStatusbyIdResult": ...}. The
        /// body keys "IsActive" and "UserID" are capitalised.
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdateCountryIsActiveStatusbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
       
        string UpdateCountryIsActiveStatusbyId(int countryID, bool IsActive, int UserID);

        #endregion

        #region "Update Country IsDefault Status"

        /// <summary>
        /// Same shape as the IsActive update: a wrapped string reply, with the keys "IsDefault" and
        /// "UserID".
        /// </summary>
        [WebInvoke(UriTemplate = "/UpdateCountryIsDefaultStatusbyId", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        string UpdateCountryIsDefaultStatusbyId(int countryID, bool IsDefault, int UserID); 

        #endregion

        /// <summary>
        /// Storefronts are listed as a paged CustomGrid using objPage.
        /// </summary>
        [WebInvoke(UriTemplate = "/GetManageStoreFronts", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        
        CustomGrid GetManageStoreFronts(PageingSorting objPage, int userId, string filter);


       
        /// <summary>
        /// The keys here are lower-case "storeid" and "userid", while the neighbouring storefront
        /// calls use "storeId" and "userId". The reply is a bare string.
        /// </summary>
        [WebInvoke(UriTemplate = "/DeleteStoreFront", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
      
       string DeleteStoreFront(int storeid, int userid);


       /// <summary>
       /// Toggles a storefront's active flag. The updated StoreFront is returned.
       /// </summary>
       [WebInvoke(UriTemplate = "/UpdateStoreIsActiveStatus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
       StoreFront UpdateStoreIsActiveStatus(int storeId, bool isActive, int userId);


       /// <summary>
       /// Posts the whole StoreFront object and returns the saved StoreFront.
       /// </summary>
       [WebInvoke(UriTemplate = "/SaveStoreFrontDetails", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
     
      StoreFront SaveStoreFrontDetails(StoreFront objStoreFront, int userId);


       /// <summary>
       /// The parameter order is storeId, filter, userId. The keys matter, not their order.
       /// </summary>
       [WebInvoke(UriTemplate = "/GetStoreFrontDetailsById", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
       
       StoreFront GetStoreFrontDetailsById(int storeId, string filter, int userId);



       /// <summary>
       /// Takes only searchName, with no user or filter, and returns AttributeType suggestions.
       /// </summary>
       [WebInvoke(UriTemplate = "/GetAutoCompleteforMetaData", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]
        AttributeType[] GetAutoCompleteforMetaData(string searchName);


       /// <summary>
       /// Same shape as SaveAndUpdateSiteSetting: an array in, one SiteSetting out, this time under
       /// the key "objsite".
       /// </summary>
       [WebInvoke(UriTemplate = "/SaveGlobalMetaDataSetting", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]
      
      BO.SiteSettings.SiteSetting   SaveGlobalMetaDataSetting(BO.SiteSettings.SiteSetting[] objsite, int userId);

       /// <summary>
       /// metaID and metatype are both ints. The matching settings come back as an array.
       /// </summary>
       [WebInvoke(UriTemplate = "/GetProductAndCategoryMetaDataSettingByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]
       
       BO.SiteSettings.SiteSetting[] GetProductAndCategoryMetaDataSettingByID(int metaID, int metatype, string filter, int userId);

       /// <summary>
       /// Inventory changes travel inside a StoreFront object rather than as separate product rows.
       /// </summary>
       [WebInvoke(UriTemplate = "/SaveAndUpdateProductInventry", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]
      
       StoreFront SaveAndUpdateProductInventry(StoreFront objStoreFront, int userId);

       /// <summary>
       /// The user key is "_userId", with a leading underscore, so clients must post it under that
       /// exact name.
       /// </summary>
       [WebInvoke(UriTemplate = "/GetProductSearchForProductInventory", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
       [OperationContract]

       Product[] GetProductSearchForProductInventory(string typename, string typeValue, string searchText, int _userId, int StoreFrontId, string filter);

       /// <summary>
       /// The key "CategoryId" carries a whole Product object, not a number. The reply is enveloped
       /// under "GetProductsAdvancedSearchForProductInventoryResult".
       /// </summary>
       [WebInvoke(UriTemplate = "/GetProductsAdvancedSearchForProductInventory", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
       [OperationContract]
       
       Product[] GetProductsAdvancedSearchForProductInventory(Product CategoryId, int StoreFrontId);

       /// <summary>
       /// A paged CustomGrid of one storefront's inventory. The reply is enveloped under
       /// "GetProductInventoryDetailbyStoreFrontIdResult".
       /// </summary>
       [WebInvoke(UriTemplate = "/GetProductInventoryDetailbyStoreFrontId", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
       [OperationContract]
       
       CustomGrid GetProductInventoryDetailbyStoreFrontId(int StoreFrontId, PageingSorting objPageSort, int UserId, string filter);

       /// <summary>
       /// The keys are "id" and "userId". The StoreFront reply is enveloped under
       /// "ProductInventoryDetilsByStorefrontIdResult".
       /// </summary>
       [WebInvoke(UriTemplate = "/ProductInventoryDetilsByStorefrontId", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
       [OperationContract]
       
        StoreFront ProductInventoryDetilsByStorefrontId(int id, int userId);
     


    }
}
