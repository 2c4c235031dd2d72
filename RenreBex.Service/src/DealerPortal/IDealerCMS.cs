/*
 * Declares the dealer-portal content endpoints of a WCF web service, covering pages, blocks,
 * menus, forms, email templates, sliders and product searches. Each operation is an HTTP POST at
 * its UriTemplate path with a JSON reply, and many calls take a website id argument. Saves and
 * single-record reads pass and return RenreBex.BO.DealerPortal.Website as a shared carrier object,
 * listings return a CustomGrid paged by PageingSorting, and every active-status toggle returns a
 * string. Operations marked Wrapped also wrap their JSON reply under the operation name plus
 * Result, so clients must unwrap those differently.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using RenreBex.Common;
using RenreBex.BO;
using System.ServiceModel.Web;
using RenreBex.BO.DealerPortal;

namespace RenreBex.Service.DealerPortal
{
    [ServiceContract]
    interface IDealerCMS
    {


        /// <summary>
        /// typeID also appears on SaveAndUpdateDealerPageandBlock and PageAndBlockDealerSortOrder;
        /// listing, saving and sorting all receive it as a plain integer in the request body.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllDealerPageByTypeID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetAllDealerPageByTypeID(int typeID,int WebsiteId, PageingSorting objPage, int userId, string filter);


        /// <summary>
        /// Unlike the page reads and deletes, this save takes no separate website id argument, only
        /// the Website object, typeID and userId.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateDealerPageandBlock", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerPageandBlock(RenreBex.BO.DealerPortal.Website objInfo, int typeID, int userId);


        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerPage", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website DeleteDealerPage(int pageID, int WebsiteId, int userId);


        /// <summary>
        /// The route is /GetPageByID while the method is GetDealerPageByID; clients call the route
        /// path, and the method name never appears in the URL.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetPageByID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetDealerPageByID(int pageID, int WebsiteId, int userId, string filter);


        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateDealerPageIsActiveStatusByID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        String UpdateDealerPageIsActiveStatusByID(int pageID, int WebsiteId, bool IsActive, int userid);


        /// <summary>
        /// Adds a parentMenuId argument to the usual typeID, website id and paging inputs.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerMenuByTypeID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetDealerMenuByTypeID(int typeID, int parentMenuId, int WebsiteId, PageingSorting objPage, int userId, string filter);


        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerMenuByID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetDealerMenuByID(int menuID,int WebsiteID, int userId, string filter);


        /// <summary>
        /// Returns one Website object for the given website id, not an array or a CustomGrid.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAlldealerParentMenus", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetAlldealerParentMenus(int WebsiteId);


        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateDealerMenuItems", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerMenuItems(RenreBex.BO.DealerPortal.Website ObjCMSMenu, int UserId);


        /// <summary>
        /// Marked Wrapped with a JSON request format, so the string reply arrives under
        /// UpdateDealerMenuIsActiveStatusByIDResult. Its parameters put WebsiteId last, unlike the
        /// page and block toggles.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateDealerMenuIsActiveStatusByID", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        String UpdateDealerMenuIsActiveStatusByID(int menuID, bool IsActive, int userid, int WebsiteId);


        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerMenu", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        String DeleteDealerMenu(int menuID, int userId, int WebsiteId);


        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerBlockByID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetDealerBlockByID(int BlockID, int WebsiteId, int userId, string filter);


        /// <summary>
        /// The route /AddProductsToCMS differs from the method name AddDealerProductsToCMS. The
        /// body carries the Website object plus contentID, title and userId.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddProductsToCMS", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website AddDealerProductsToCMS(RenreBex.BO.DealerPortal.Website objpro, int contentID, String title, int userId);


        /// <summary>
        /// Takes seven inputs, among them typename, typeValue, searchText, blockID and WebsiteId.
        /// It returns a Product array rather than a CustomGrid and has no PageingSorting argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerProductSearchForCMS", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        Product[] GetDealerProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID,int WebsiteId, String filter);



        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerBlocksByPageID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetDealerBlocksByPageID(int pageID,int WebsiteId, PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// The route ends in StatusByID, but the method name ends in StatusbyID, and clients call
        /// the route. Because the style is Wrapped, the string reply is keyed as
        /// UpdateDealerBlockIsActiveStatusbyIDResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateDealerBlockIsActiveStatusByID", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        String UpdateDealerBlockIsActiveStatusbyID(int blockID, int WebsiteId, bool IsActive, int userid);


        /// <summary>
        /// Receives a CustomGrid as input, not as output, together with typeID and WebsiteId, and
        /// takes no user id.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/PageAndBlockDealerSortOrder", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website PageAndBlockDealerSortOrder(CustomGrid objsort, int typeID, int WebsiteId);

        /// <summary>
        /// The CategoryId parameter is typed as a whole Product object, not an integer, so the body
        /// carries a JSON object under that key. The Wrapped style puts the Product array reply
        /// under GetDealerProductsforAdvancedSearchByCategoryIdResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerProductsforAdvancedSearchByCategoryId", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        Product[] GetDealerProductsforAdvancedSearchByCategoryId(Product CategoryId, int selectionID, int ProductID, int WebsiteId);


        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerBlock", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website DeleteDealerBlock(int blockID, int WebsiteId, int userId);


        /// <summary>
        /// Takes a templateid alongside the Website object and userId, with no separate website id
        /// argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateDealerForm", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerForm(RenreBex.BO.DealerPortal.Website objInfo, int userId, int templateid);


        /// <summary>
        /// Parameters are declared as objPage, websiteID, userId, filter, which differs from the
        /// page listing. Order does not matter on the wire because wrapped bodies bind by name, but
        /// the key must be spelled websiteID.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllDealerForm", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetAllDealerForm(PageingSorting objPage, int websiteID, int userId, string filter);

        /// <summary>
        /// This Wrapped toggle puts websiteID before formID. The page, block and email-template
        /// toggles put the item id first.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateDealerFormIsActiveStatusByID", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        String UpdateDealerFormIsActiveStatusByID(int websiteID, int formID, bool IsActive, int userid);


        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerForm", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        String DeleteDealerForm(int websiteID, int formID, int userId);


        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerFormByID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetDealerFormByID(int websiteID, int formID, int userId, string filter);


        /// <summary>
        /// Here websiteid comes last and is written in lower case, so the JSON key must be
        /// websiteid.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllDealerEmailTemplate", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        CustomGrid GetAllDealerEmailTemplate(PageingSorting objPage, int userId, string filter, int websiteid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateDealerEmailTemplate", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerEmailTemplate(RenreBex.BO.DealerPortal.Website objTemplateDealer, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerEmailTemplateByID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetDealerEmailTemplateByID(int templateID, int WebsiteId, int userId, string filter);


        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateDealerEmailTemplateIsActiveStatusbyID", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        String UpdateDealerEmailTemplateIsActiveStatusbyID(int templateID, int WebsiteId, bool IsActive, int userid);


        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerEmailTemplate", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website DeleteDealerEmailTemplate(int templateID, int WebsiteId, int userId);



        /// <summary>
        /// Slider operations pass a Website object instead of separate website or slider ids, and
        /// this listing adds typeId. The Wrapped style puts the CustomGrid reply under
        /// GetAllDealerSliderResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllDealerSlider", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        CustomGrid GetAllDealerSlider(PageingSorting objPageSort, RenreBex.BO.DealerPortal.Website objwebsite, int userId, int typeId, string filter);


        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateDealerSlider", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerSlider(RenreBex.BO.DealerPortal.Website objwebsite, int userid);


        [OperationContract]
        [WebInvoke(UriTemplate = "/GetDealerSliderByID", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website GetDealerSliderByID(RenreBex.BO.DealerPortal.Website objwebsite, int userId, string filter);


        /// <summary>
        /// Takes no separate IsActive argument, unlike the other toggles; only the Website object
        /// and userid are sent.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateDealerSliderIsActiveStatusbyID", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped)]
        String UpdateDealerSliderIsActiveStatusbyID(RenreBex.BO.DealerPortal.Website objwebsite, int userid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteDealerSlider", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website DeleteDealerSlider(RenreBex.BO.DealerPortal.Website objwebsite, int userId);

        /// <summary>
        /// Takes only a CustomGrid, written with its RenreBex.BO prefix, with no website, type or
        /// user id, unlike PageAndBlockDealerSortOrder.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DealerSliderSortorder", ResponseFormat = WebMessageFormat.Json, Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        RenreBex.BO.DealerPortal.Website DealerSliderSortorder(RenreBex.BO.CustomGrid objsort);


        
    }
}
