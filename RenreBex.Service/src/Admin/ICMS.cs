/*
 * Declares the admin content-management endpoints as a WCF service contract over HTTP. Every
 * operation is a POST to its own UriTemplate and answers in JSON. The operations cover pages and
 * their blocks, menus, forms, email templates and sliders. Most of these areas repeat one pattern:
 * a paged list, get by ID, save-or-update, an active-flag toggle, delete and a sort-order call.
 * Every request is wrapped, so its body is one object with a member for each parameter, named
 * exactly as the parameter. Paged lists take a PageingSorting and return a CustomGrid.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.BO;
using RenreBex.BO.CMS;

namespace RenreBex.Service.Admin
{
    /// <summary>
    /// Declared without an access modifier, so the contract is internal to its assembly. Parameter
    /// names here are part of the wire format: renaming one changes the JSON member clients must
    /// send.
    /// </summary>
    [ServiceContract]
    interface ICMS
    {
        /// <summary>
        /// WrappedRequest wraps only the request, so the body holds typeID, objPage, userId and
        /// filter as members and the CustomGrid reply is sent unwrapped.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllPageByTypeID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllPageByTypeID(int typeID, PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Insert and update share this one route. typeID is sent beside objInfo rather than inside
        /// it, and the reply is again an Information object.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdatePageAndBlock", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information SaveAndUpdatePageAndBlock(Information objInfo, int typeID, int userId);

        /// <summary>
        /// The member names pageID, userId and filter are case sensitive, so a client sending
        /// PageID or userid does not fill these parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetPageByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information GetPageByID(int pageID, int userId, String filter);

        /// <summary>
        /// Returns the same CustomGrid type as the page list and takes the same paging object, but
        /// is keyed by pageID instead of typeID.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetBlocksByPageID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetBlocksByPageID(int pageID, PageingSorting objPage, int userId, String filter);

        /// <summary>
        /// The parameter is spelled BlockID with a capital B. A request must send that exact member
        /// name, while DeleteBlock and UpdateBlockIsActiveStatusByID expect blockID.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetBlockByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Content GetBlockByID(int BlockID, int userId, String filter);

        /// <summary>
        /// The page delete replies with an Information object, unlike the active-status toggle,
        /// which replies with a string.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeletePage", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information DeletePage(int pageID, int userId);

        /// <summary>
        /// Wrapped, not WrappedRequest, so the response is wrapped too: the string comes back
        /// inside an object whose member is named UpdatePageIsActiveStatusByIDResult. RequestFormat
        /// is set to JSON explicitly, and the user parameter is spelled userid in lower case.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdatePageIsActiveStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json,
            RequestFormat = WebMessageFormat.Json)]
        string UpdatePageIsActiveStatusByID(int pageID, bool IsActive, int userid);

        /// <summary>
        /// The member is blockID in lower camel case here, unlike BlockID in GetBlockByID.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteBlock", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information DeleteBlock(int blockID, int userId);

        /// <summary>
        /// Uses the same wrapping as the page toggle, so the reply member is
        /// UpdateBlockIsActiveStatusByIDResult and the user member is userid.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateBlockIsActiveStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json)]
        string UpdateBlockIsActiveStatusByID(int blockID, bool IsActive, int userid);

        /// <summary>
        /// Carries no user ID, unlike the other write calls. The new order travels inside the
        /// CustomGrid, and typeID is sent beside it.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/PageAndBlockSortOrder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information PageAndBlockSortOrder(CustomGrid objsort, int typeID);

        /// <summary>
        /// Adds parentMenuId to the arguments the other list calls take, placed before the paging
        /// object.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetMenuByTypeID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetMenuByTypeID(int typeID, int parentMenuId, PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Returns a bare Product array. The leading underscore of _userId is part of the JSON
        /// member name the client must send.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetProductSearchForCMS", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Product[] GetProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID, string filter);

        /// <summary>
        /// contentID and title travel as separate members beside the Content object, and a Content
        /// object is returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/AddProductsToCMS", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Content AddProductsToCMS(Content objpro, int contentID, string title, int userId);

        /// <summary>
        /// Takes no parameters, so the wrapped request body has no members to carry. The reply is
        /// an unwrapped array of menus.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllParentMenus", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Menu[] GetAllParentMenus();

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetMenuByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Menu GetMenuByID(int menuID, int userId, String filter);

        /// <summary>
        /// Wrapped like the other status toggles, so the reply member is named
        /// UpdateMenuIsActiveStatusByIDResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateMenuIsActiveStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json,
           RequestFormat = WebMessageFormat.Json)]
        string UpdateMenuIsActiveStatusByID(int menuID, bool IsActive, int userid);

        /// <summary>
        /// The menu delete replies with a Menu object, while page, block, form and email-template
        /// deletes reply with Information and slider delete with Content.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteMenu", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Menu DeleteMenu(int menuID, int userId);

        /// <summary>
        /// Accepts the menu as an Information object but returns BO.CMS.Menu, so the input and
        /// output types of this call differ.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateMenuItems", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Menu SaveAndUpdateMenuItems(Information objMenu, int userId);

        /// <summary>
        /// The third member must be sent as templateid in lower case, unlike the camel-cased userId
        /// beside it.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateForm", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information SaveAndUpdateForm(Information objForm, int userId,int templateid);

        /// <summary>
        /// Follows the paged-list shape, with no type or parent argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllForm", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllForm(PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Wrapped, so the string reply sits in an UpdateFormIsActiveStatusByIDResult member.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateFormIsActiveStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json,
           RequestFormat = WebMessageFormat.Json)]
        string UpdateFormIsActiveStatusByID(int formID, bool IsActive, int userid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteForm", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information DeleteForm(int formID, int userId);

        /// <summary>
        /// Form lookups return Information, the same type that SaveAndUpdateForm accepts.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetFormByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information GetFormByID(int formID, int userId, String filter);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllEmailTemplate", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllEmailTemplate(PageingSorting objPage, int userId, string filter);

        /// <summary>
        /// Unlike SaveAndUpdateForm, this save takes no template argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateEmailTemplate", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information SaveAndUpdateEmailTemplate(Information objTemplate, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetEmailTemplateByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information GetEmailTemplateByID(int templateID, int userId, String filter);

        /// <summary>
        /// Wrapped, so the reply member is UpdateEmailTemplateIsActiveStatusByIDResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateEmailTemplateIsActiveStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json,
          RequestFormat = WebMessageFormat.Json)]
        string UpdateEmailTemplateIsActiveStatusByID(int templateID, bool IsActive, int userid);

        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteEmailTemplate", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Information DeleteEmailTemplate(int templateID, int userId);

        /// <summary>
        /// typeId here ends in a lower-case d and comes last, whereas the page list sends typeID
        /// first. A client reusing the page-list body must rename that member.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetAllSlider", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        CustomGrid GetAllSlider(PageingSorting objPage, int userId, string filter, int typeId);

        /// <summary>
        /// The slider save uses Content for both input and output, where the page, form and
        /// template saves use Information.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SaveAndUpdateSlider", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Content SaveAndUpdateSlider(Content objSlider, int userId);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GetSliderByID", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Content GetSliderByID(int sliderID, int userId, String filter);

        /// <summary>
        /// Wrapped, so the reply member is UpdateSliderIsActiveStatusByIDResult.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/UpdateSliderIsActiveStatusByID", Method = "POST", BodyStyle = WebMessageBodyStyle.Wrapped, ResponseFormat = WebMessageFormat.Json,
          RequestFormat = WebMessageFormat.Json)]
        string UpdateSliderIsActiveStatusByID(int sliderID, bool IsActive, int userid);

        /// <summary>
        /// The slider delete replies with Content rather than Information.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/DeleteSlider", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Content DeleteSlider(int sliderID, int userId);

        /// <summary>
        /// Like the other sort-order calls, it takes no user ID, and the order travels inside the
        /// CustomGrid.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SliderSortorder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        Content SliderSortorder(CustomGrid objsort);

        /// <summary>
        /// Takes no parameters and returns an unwrapped EmailTemplate array.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/GetEmailTemplatesIsActive", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        EmailTemplate[] GetEmailTemplatesIsActive();


        /// <summary>
        /// Returns a Menu object, where SliderSortorder returns Content and PageAndBlockSortOrder
        /// returns Information.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/MenuSortorder", Method = "POST", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        BO.CMS.Menu MenuSortorder(CustomGrid objsort);
    }
}
