/*
 * Exposes the administration operations for CMS pages, blocks, menus, forms, email templates and
 * sliders, and for site settings, storefronts, products, assemblies, orders and quotes, catalogs,
 * hierarchies, categories, attributes, roles, permissions, themes, families and imports, as one
 * partial class. Each public method builds a new business-layer object from RenreBex.BLL, passes
 * its arguments through in the same order and returns that object's result without changing it.
 * Most methods wrap the call in a try/catch that writes the exception to Log.Instance and then
 * rethrows it. Some methods, mostly in the Category, ProductAttribute, UOM, Hierarchy,
 * ProductType, Role and Import regions, have no try/catch, so their failures reach the caller
 * without being logged here. The methods read no fields and keep nothing between calls, so they
 * need no particular calling order.
 */
using System;
using RenreBex.BLL;
using RenreBex.BO;
using RenreBex.BO.SiteSettings;
using RenreBex.Service.Admin;
using RenreBex.Service.DealerPortal;
using System.ServiceModel;
using CMSinformation = RenreBex.BO.CMS.Information;
using Product = RenreBex.BO.Product;
using AttributeGroup = RenreBex.BO.AttributeGroup;
using Category = RenreBex.BO.Category;
using Catalog = RenreBex.BO.Catalog;
using Hierarchy = RenreBex.BO.Hierarchy;
using ProductType = RenreBex.BO.ProductType;
using RenreBex.Common;
using RenreBex.BO.CMS;
using RenreBex.BO.Promotion;

namespace RenreBex.Service
{
    public partial class AdminService : IShopper, IAccount, IRoles, IPermissions, IStylesAndThemes, IProduct, ICategory,IAttribute, ICatalog, IHierarchy, IFamily, ISupplier, IUserGroup, ICustomer, IImportExport, IAudittorial, IOutput, ICommon, IOrder, IPromotion, ICMS, ISiteSettings, IPostType, IBulk, IWebsite, IDealerCMS, IDealerProduct, IDealerCustomer,IDealerOrder

    {
         #region CMS
        /// <summary>
        /// Sends the page id, the requested active flag and the acting user id to BLL.CMS and
        /// returns the string that the business layer produces. This layer does no validation, so
        /// an unknown page id or a repeated toggle is handled entirely below it.
        /// </summary>
        public string UpdatePageIsActiveStatusByID(int pageID, bool IsActive, int userid)
        {
            try
            {
                // A new BLL.CMS is created on every call, so no business object and none of its
                // state is shared between requests. Every wrapper in this class follows the same
                // pattern with its own business class.
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.UpdatePageIsActiveStatusByID(pageID, IsActive, userid);

            }
            catch (Exception ex)
            {
                // The exception is logged before it leaves the service, so the failure is recorded
                // even if the caller later swallows it.
                Log.Instance.Write(ex);
                // A bare throw rethrows the same exception object and keeps its original stack
                // trace. Writing throw ex instead would reset the trace to this line and hide
                // where the business layer failed.
                throw;
            }
        }

        /// <summary>
        /// Deletes a CMS block. The result type CMSinformation is the alias for
        /// RenreBex.BO.CMS.Information set up in the using directives, so it is the same type used
        /// by the form and email-template methods.
        /// </summary>
        public CMSinformation DeleteBlock(int blockID, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.DeleteBlock(blockID, userId);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a block. The method has the same shape as the page toggle:
        /// the id, flag and user id go straight through, and the business layer's string comes
        /// back.
        /// </summary>
        public string UpdateBlockIsActiveStatusByID(int blockID, bool IsActive, int userid)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.UpdateBlockIsActiveStatusByID(blockID, IsActive, userid);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Passes the CustomGrid that holds the new row order, together with typeID, to the
        /// business layer. typeID is forwarded as given, so the business layer alone decides which
        /// kind of item the rows are reordered for.
        /// </summary>
        public CMSinformation PageAndBlockSortOrder(CustomGrid objSort, int typeID)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.PageAndBlockSortOrder(objSort, typeID);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns one page of menu rows as a CustomGrid. Paging and sorting travel inside the
        /// PageingSorting object, and the filter string is not checked, so any parsing or
        /// validation of it happens below this layer.
        /// </summary>
        public CustomGrid GetMenuByTypeID(int typeID, int parentMenuId, PageingSorting objPage, int userId, string filter)
        {
            try
            {
            BLL.CMS objCMS = new BLL.CMS();
            return objCMS.GetMenuByTypeID(typeID, parentMenuId, objPage, userId, filter);
            }
            catch(Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches products for a CMS block. The type name and value, the free text, the user id,
        /// the block id and the filter go to BLL.CMS in that order. The Product array (the alias
        /// for RenreBex.BO.Product) is returned as it comes back, including when it is null or
        /// empty.
        /// </summary>
        public Product[] GetProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID, string filter)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetProductSearchForCMS(typename, typeValue, searchText, _userId, blockID, filter);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Attaches the products in objpro to the content identified by contentID under the given
        /// title. The method returns the Content object the business layer hands back, not the
        /// objpro that was passed in.
        /// </summary>
        public Content AddProductsToCMS(Content objpro, int contentID, string title, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.AddProductsToCMS(objpro, contentID,title, userId);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Takes no user id or filter, so nothing about the caller reaches the business layer, and
        /// the list of parent menus is the same for every caller at this level.
        /// </summary>
        public BO.CMS.Menu[] GetAllParentMenus()
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetAllParentMenus();

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Fetches one menu by id. The user id and filter are forwarded, so any per-user
        /// restriction or filtering is applied by BLL.CMS.
        /// </summary>
        public BO.CMS.Menu GetMenuByID(int menuID, int userId, string filter)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetMenuByID(menuID, userId, filter);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a menu and returns the BO.CMS.Menu the business layer produces. Whether child
        /// menus are affected is decided below this layer.
        /// </summary>
        public BO.CMS.Menu DeleteMenu(int menuID, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.DeleteMenu(menuID, userId);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a menu and returns the business layer's string, in the same
        /// way as the page, block and form toggles.
        /// </summary>
        public string UpdateMenuIsActiveStatusByID(int menuID, bool IsActive, int userid)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.UpdateMenuIsActiveStatusByID(menuID, IsActive, userid);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates a form. templateid is the third argument to BLL.CMS.SaveAndUpdateForm,
        /// after the user id, so this argument order must be kept if either signature changes.
        /// </summary>
        public CMSinformation SaveAndUpdateForm(CMSinformation objForm, int userId, int templateid)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.SaveAndUpdateForm(objForm, userId,templateid);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a paged grid of forms. Paging, the user id and the filter are passed through in
        /// the order the business method expects.
        /// </summary>
        public CustomGrid GetAllForm(PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetAllForm(objPage, userId, filter);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a form. The blank lines inside the try block have no effect;
        /// the flow matches the other status toggles.
        /// </summary>
        public string UpdateFormIsActiveStatusByID(int formID, bool IsActive, int userid)
        {
            try
            {


                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.UpdateFormIsActiveStatusByID(formID, IsActive, userid);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a form by id and returns the Information object built by the business layer.
        /// Logging and rethrow behave as in the rest of the class.
        /// </summary>
        public CMSinformation DeleteForm(int formID, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.DeleteForm(formID, userId);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads one form by id with the user id and filter forwarded. The result is the
        /// CMSinformation alias type.
        /// </summary>
        public CMSinformation GetFormByID(int formID, int userId, string filter)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetFormByID(formID, userId, filter);

            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a paged grid of email templates. Sorting and page size come only from objPage.
        /// </summary>
        public CustomGrid GetAllEmailTemplate(PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetAllEmailTemplate(objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates an email template. No separate id is passed, so whatever tells an
        /// update from an insert must travel inside objTemplate.
        /// </summary>
        public CMSinformation SaveAndUpdateEmailTemplate(CMSinformation objTemplate, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.SaveAndUpdateEmailTemplate(objTemplate, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads one email template by id. The filter is forwarded as a raw string.
        /// </summary>
        public CMSinformation GetEmailTemplateByID(int templateID, int userId, string filter)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetEmailTemplateByID(templateID, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of an email template and returns the string result from BLL.CMS.
        /// </summary>
        public string UpdateEmailTemplateIsActiveStatusByID(int templateID, bool IsActive, int userid)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.UpdateEmailTemplateIsActiveStatusByID(templateID, IsActive, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes an email template and returns the Information object produced by the business
        /// layer.
        /// </summary>
        public CMSinformation DeleteEmailTemplate(int templateID, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.DeleteEmailTemplate(templateID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a paged grid of sliders. typeId is the last argument here and is forwarded after
        /// the filter, unlike PageAndBlockSortOrder, where the type id follows the grid.
        /// </summary>
        public CustomGrid GetAllSlider(PageingSorting objPage, int userId, string filter, int typeId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetAllSlider(objPage, userId, filter, typeId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates a slider from a Content object. The returned Content comes from the
        /// business layer and may differ from the object passed in.
        /// </summary>
        public Content SaveAndUpdateSlider(Content objSlider, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.SaveAndUpdateSlider(objSlider, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads one slider by id, with the user id and filter forwarded.
        /// </summary>
        public Content GetSliderByID(int sliderID, int userId, string filter)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.GetSliderByID(sliderID, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a slider and returns the string result.
        /// </summary>
        public string UpdateSliderIsActiveStatusByID(int sliderID, bool IsActive, int userid)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.UpdateSliderIsActiveStatusByID(sliderID, IsActive, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a slider and returns the Content object built by BLL.CMS.
        /// </summary>
        public Content DeleteSlider(int sliderID, int userId)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.DeleteSlider(sliderID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Reorders sliders from the grid alone. Unlike PageAndBlockSortOrder, no user id or type
        /// id is passed, so nothing about the caller reaches the business layer.
        /// </summary>
        public Content SliderSortorder(CustomGrid objSort)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.SliderSortorder(objSort);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Reorders menus from the grid alone, with no user id. The result is a BO.CMS.Menu.
        /// </summary>
        public BO.CMS.Menu MenuSortorder(CustomGrid objSort) 
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.MenuSortorder(objSort);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Takes a BO.CMS.Information, which is the same type as the CMSinformation alias, but
        /// returns a BO.CMS.Menu. The local is named objBll here, but it is the same BLL.CMS type
        /// used above.
        /// </summary>
        public BO.CMS.Menu SaveAndUpdateMenuItems(BO.CMS.Information objMenu, int userId)
        {
            try
            {
                BLL.CMS objBll = new BLL.CMS();
                return objBll.SaveAndUpdateMenuItems(objMenu, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion
        #region Sitesettings
        /// <summary>
        /// Site settings section: returns the settings of one group as a SiteSettingGroupType,
        /// built by BLL.SiteSettings from the group id and user id.
        /// </summary>
        public SiteSettingGroupType GetAllSiteSettingsByGroupID(int groupID, int userID)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.GetAllSiteSettingsByGroupID(groupID, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Sends a whole array of settings in one call and receives a single SiteSetting back.
        /// Whether the array is saved as one unit is up to the business layer.
        /// </summary>
        public BO.SiteSettings.SiteSetting SaveAndUpdateSiteSetting(BO.SiteSettings.SiteSetting[] objInfo, int userId)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.SaveAndUpdateSiteSetting(objInfo, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns every setting group type visible to the given user.
        /// </summary>
        public SiteSettingGroupType[] GetAllSiteSettingGroupType(int userId)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.GetAllSiteSettingGroupType(userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a paged grid of countries for the settings screens. Paging and filtering are
        /// handled entirely by BLL.SiteSettings.
        /// </summary>
        public CustomGrid GetAllCountryforSiteSettings(PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.GetAllCountryforSiteSettings(objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a country and returns the business layer's string.
        /// </summary>
        public string UpdateCountryIsActiveStatusbyId(int countryID, bool IsActive, int userid)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.UpdateCountryIsActiveStatusbyId(countryID, IsActive, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the default flag of a country. This layer does not check whether another country is
        /// already the default; that rule, if any, lives in the business layer.
        /// </summary>
        public string UpdateCountryIsDefaultStatusbyId(int countryID, bool IsDefault, int userid)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.UpdateCountryIsDefaultStatusbyId(countryID, IsDefault, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Autocomplete for metadata attributes. searchName is forwarded unchanged and no user id
        /// is passed; an empty or null search string goes through as is.
        /// </summary>
        public AttributeType[] GetAutoCompleteforMetaData(string searchName)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.GetAutoCompleteforMetaData(searchName);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves global metadata from an array of settings and returns a single SiteSetting.
        /// </summary>
        public BO.SiteSettings.SiteSetting SaveGlobalMetaDataSetting(BO.SiteSettings.SiteSetting[] objsite, int userId)
        {
            try
            {
                BLL.SiteSettings objSS = new BLL.SiteSettings();
                return objSS.SaveGlobalMetaDataSetting(objsite, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads metadata settings for one product or category. metaID is the item id and metatype
        /// is forwarded to tell the business layer which kind of item it is; both go through
        /// without checks.
        /// </summary>
        public BO.SiteSettings.SiteSetting[] GetProductAndCategoryMetaDataSettingByID(int metaID, int metatype, string filter, int userId)
        {
            try
            { 
            BLL.SiteSettings objSS = new BLL.SiteSettings();
            return objSS.GetProductAndCategoryMetaDataSettingByID(metaID,metatype,filter,userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }


        /// <summary>
        /// Returns a paged grid of storefronts. A BLL.SiteSettings object serves the storefront
        /// calls in this region.
        /// </summary>
        public BO.CustomGrid GetManageStoreFronts(BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.GetManageStoreFronts(objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a storefront and returns a string from the business layer.
        /// </summary>
        public string DeleteStoreFront(int storeid, int userid)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.DeleteStoreFront(storeid, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets the active flag of a storefront. Unlike most toggles, this one returns a StoreFront
        /// object rather than a string.
        /// </summary>
        public BO.StoreFront UpdateStoreIsActiveStatus(int storeId, bool isActive, int userId)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.UpdateStoreIsActiveStatus(storeId, isActive, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves the storefront details carried in objStoreFront and returns the StoreFront the
        /// business layer produces.
        /// </summary>
        public BO.StoreFront SaveStoreFrontDetails(BO.StoreFront objStoreFront, int userId)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.SaveStoreFrontDetails(objStoreFront, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The argument order here is storeId, filter, userId, which differs from most methods,
        /// where the user id comes before the filter. Callers must keep this order.
        /// </summary>
        public BO.StoreFront GetStoreFrontDetailsById(int storeId, string filter, int userId)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.GetStoreFrontDetailsById(storeId, filter, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates product inventory for a storefront. The data is carried in a StoreFront
        /// object rather than a product.
        /// </summary>
        public BO.StoreFront SaveAndUpdateProductInventry(BO.StoreFront objStoreFront, int userId)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.SaveAndUpdateProductInventry(objStoreFront, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches products for storefront inventory. The search arguments and StoreFrontId are
        /// forwarded in order, and the Product array is returned as is.
        /// </summary>
        public BO.Product[] GetProductSearchForProductInventory(string typename, string typeValue, string searchText, int _userId, int StoreFrontId, string filter)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.GetProductSearchForProductInventory(typename, typeValue, searchText, _userId, StoreFrontId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The parameter named CategoryId is a whole BO.Product object, not an int. It is forwarded
        /// unchanged with StoreFrontId for the advanced search.
        /// </summary>
        public BO.Product[] GetProductsAdvancedSearchForProductInventory(BO.Product CategoryId, int StoreFrontId)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.GetProductsAdvancedSearchForProductInventory(CategoryId, StoreFrontId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a paged grid of the inventory rows for one storefront. Paging comes from
        /// objPageSort.
        /// </summary>
        public BO.CustomGrid GetProductInventoryDetailbyStoreFrontId(int StoreFrontId, BO.PageingSorting objPageSort, int UserId, string filter)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.GetProductInventoryDetailbyStoreFrontId(StoreFrontId, objPageSort, UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the inventory details of a storefront by id, with no filter argument.
        /// </summary>
        public BO.StoreFront ProductInventoryDetilsByStorefrontId(int id, int userId)
        {
            try
            {
                BLL.SiteSettings objBll = new BLL.SiteSettings();
                return objBll.ProductInventoryDetilsByStorefrontId(id, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Product
        /// <summary>
        /// Product section: adds products to a product group through BLL.Product, although most of
        /// the group operations further down go through BLL.ProductGroup.
        /// </summary>
        public Groups AddProductsToProductGroup(Groups objpro, int ProductGroupID, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.AddProductsToProductGroup(objpro, ProductGroupID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Sits among the product methods but uses BLL.AttributeGroup. The return type
        /// AttributeGroup is the alias for RenreBex.BO.AttributeGroup.
        /// </summary>
        public AttributeGroup DeleteAttribute(int attrID, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.DeleteAttribute(attrID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a product by id and returns the Product object built by the business layer.
        /// </summary>
        public Product DeleteProduct( int productID, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteProduct(productID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches products for the restricted-items screens. The customer id, customer group id
        /// and company id are all forwarded, and the business layer decides which of them apply.
        /// </summary>
        public Product[] GetProductSearchForRestricted(string typename, string typeValue, string searchText, int _userId,int customerid,int custGrpId,int companyId,string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductSearchForRestricted(typename, typeValue, searchText, _userId,customerid, custGrpId, companyId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

       

        /// <summary>
        /// Returns the attribute groups as a ProductAttribute array. The method takes no arguments,
        /// so the result is the same for every caller at this layer.
        /// </summary>
        public BO.ProductAttribute[] GetAttributeGroup()
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetAttributeGroup();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the attributes of one group, looked up by id alone.
        /// </summary>
        public BO.ProductAttribute[] GetSelectedGroupAttributes(int id)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetSelectedGroupAttributes(id);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves selected attributes and returns the saved ProductAttribute from the business
        /// layer.
        /// </summary>
        public BO.ProductAttribute SaveSelectedAttributes(BO.ProductAttribute objattr, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveSelectedAttributes(objattr, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the attributes of one attribute type. It takes no user id or filter.
        /// </summary>
        public BO.ProductAttribute[] SelectAttributebyAttributeTypeID(int typeId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SelectAttributebyAttributeTypeID(typeId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Builds the dynamic product grid. applyPresetAttributeId and applySearchAttributeId are
        /// strings, so any list format they carry is parsed by the business layer, not here.
        /// </summary>
        public BO.CustomGrid GetDynamicProductGrid(string searchKeyword, int attributeTypeId, string applyPresetAttributeId, string applySearchAttributeId, BO.PageingSorting objpage, int userId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetDynamicProductGrid(searchKeyword, attributeTypeId, applyPresetAttributeId, applySearchAttributeId, objpage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Second variant of the dynamic grid. It takes a category id and the preset attributes but
        /// no search keyword or attribute type.
        /// </summary>
        public BO.CustomGrid GetDynamicProductGridV2(string applyPresetAttributeId, int categoryID, BO.PageingSorting objpage, int userId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetDynamicProductGridV2(applyPresetAttributeId, categoryID, objpage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Find-and-replace over product attribute values. isFind and isReplace are ints and the
        /// ids are strings; all of them go through unchanged, so the choice between finding and
        /// replacing is made by the business layer.
        /// </summary>
        public BO.CustomGrid GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText, string selectedoptions, string selectmatchcase, int isFind, int isReplace, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetFindReplaceProductAttributeValues(productId, attributeid, findText, replaceText, selectedoptions, selectmatchcase, isFind, isReplace, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves inventory fields carried in objproduct and returns the Product from the business
        /// layer.
        /// </summary>
        public BO.Product Saveinventory(BO.Product objproduct, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.Saveinventory(objproduct, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads product inventory by product id with no user id, so any per-user rule cannot apply
        /// at this level.
        /// </summary>
        public BO.Product GetProductInventorybyId(int ProductID)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductInventorybyId(ProductID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Links a related product to a product. Both createdby and userId are forwarded as
        /// separate arguments, so callers must supply each.
        /// </summary>
        public string SaveRelatedProducts(int productId, int relatedproductId, int sortOrder, bool isActive, int createdby, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveRelatedProducts(productId, relatedproductId, sortOrder, isActive, createdby, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the products in a category by id alone.
        /// </summary>
        public BO.Product[] GetProductsbyCategoryId(int CategoryId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductsbyCategoryId(CategoryId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the related products of a product.
        /// </summary>
        public BO.Product[] GetRelatedProductsbyProductId(int ProductId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetRelatedProductsbyProductId(ProductId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes one related-product link. No user id is passed, so the business layer gets no
        /// actor for this removal.
        /// </summary>
        public string DeleteRelatedProductsByproductid(int productId, int relatedproductId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteRelatedProductsByproductid(productId, relatedproductId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the reviews of a product. Paging comes as separate pageIndex, recordPerPage,
        /// orderBy and isAsc values rather than a PageingSorting object.
        /// </summary>
        public BO.CustomGrid GetReviewsbyProductID(int productId, int pageIndex, int recordPerPage, string orderBy, bool isAsc, int userId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetReviewsbyProductID(productId, pageIndex, recordPerPage, orderBy, isAsc, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves reviews carried in a Product object and returns a string result.
        /// </summary>
        public string SaveProductReviews(BO.Product objReviews, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveProductReviews(objReviews, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a product. No user id parameter exists, so any actor must be carried inside
        /// objProduct.
        /// </summary>
        public BO.Product SaveProduct(BO.Product objProduct)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveProduct(objProduct);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads a product by id for the given user.
        /// </summary>
        public BO.Product GetProductByID(int id, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductByID(id, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns product classes through BLL.ProductGroup rather than BLL.Product.
        /// </summary>
        public BO.ProductClass[] GetProductClass(int UserId, string filter)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductClass(UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves restricted products and categories from four ids (company, group, product,
        /// category), with no user id.
        /// </summary>
        public BO.Product SaveRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveRestrictedProductsAndCategories(companyID, groupID, productID, categoryID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the products of a product group through BLL.ProductGroup.
        /// </summary>
        public BO.Product[] GetProductGroupDetailsbyID(int _groupId)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductGroupDetailsbyID(_groupId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// _productId is a string, so several ids may be packed into it; it is forwarded unparsed
        /// with the group object and user id.
        /// </summary>
        public BO.Groups SaveProductGroupandID(BO.Groups objGroup, string _productId, int userId)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.SaveProductGroupandID(objGroup, _productId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the discount groups visible to the user through BLL.ProductGroup.
        /// </summary>
        public BO.DiscountGroup[] GetProductDisCountGroup(int UserId, string filter)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductDisCountGroup(UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves the product detail screen in one call: the base info, the classification, the
        /// attribute rows and the metadata settings, all passed together to
        /// BLL.Product.SaveProductDetails.
        /// </summary>
        public BO.Product SaveProductDetails(BO.Product _productInfo, BO.Product _classification, BO.ProductAttribute[] objPAttr, BO.SiteSettings.SiteSetting[] objmeta, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveProductDetails(_productInfo, _classification, objPAttr, objmeta, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the classification data of a product as a Product object.
        /// </summary>
        public BO.Product ProductClassifications(int productId, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.ProductClassifications(productId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns all attribute data types. The method takes no arguments.
        /// </summary>
        public BO.AttributeType[] GetAllDataType()
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetAllDataType();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the admin attribute group types visible to the user.
        /// </summary>
        public BO.AttributeGroupType[] GetAllAdminGroupType(int UserId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetAllAdminGroupType(UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the attributes not yet linked to a product. Family id, type id, product id and
        /// product-attribute id are forwarded in that order.
        /// </summary>
        public BO.CustomGrid GetAttributesNotAssociatedToProduct(int _familyId, int typeId, int _productId, int _productAttrId, BO.PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetAttributesNotAssociatedToProduct(_familyId, typeId, _productId, _productAttrId, objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Links searched attributes to a product. _attrbuteIds is a string list forwarded
        /// unparsed, and _groupTypeId is the last argument.
        /// </summary>
        public BO.Product SaveSearchAttrToProductAttribute(string _attrbuteIds, int _productId, int _userId, int _groupTypeId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveSearchAttrToProductAttribute(_attrbuteIds, _productId, _userId, _groupTypeId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes one attribute from a product and returns a string result.
        /// </summary>
        public string DeleteProductAttributebyID(int _productId, int _attributeId, int _userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteProductAttributebyID(_productId, _attributeId, _userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads product group information through BLL.Product, while saving groups uses
        /// BLL.ProductGroup.
        /// </summary>
        public BO.Groups GetProductGroupInformationbyId(int Id, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductGroupInformationbyId(Id, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a product group with its product list. The third argument, Id, is forwarded as is;
        /// no separate user id exists here.
        /// </summary>
        public BO.Groups SaveAndUpdateProductGroup(BO.Groups objGroup, BO.Product[] ProductIds, int Id)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.SaveAndUpdateProductGroup(objGroup, ProductIds, Id);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the products not yet in a given product group.
        /// </summary>
        public BO.Product[] GetProductsNotAssociateGroup(int productGroupid)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductsNotAssociateGroup(productGroupid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the products already in a group. The parameter is spelled fliter and passed as the
        /// filter.
        /// </summary>
        public BO.CustomGrid GetProductsAssociateGroup(int groupId, BO.PageingSorting objpage, int userId, string fliter)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductsAssociateGroup(groupId, objpage, userId, fliter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes one product from a group. Note that the product id comes first and the group id
        /// second.
        /// </summary>
        public BO.Groups DeleteProductGroupandId(int _productId, int _groupId)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.DeleteProductGroupandId(_productId, _groupId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a product group and returns a string.
        /// </summary>
        public string UpdateProductGroupIsActiveStatusByID(int groupId, bool IsActive, int UserID)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.UpdateProductGroupIsActiveStatusByID(groupId, IsActive, UserID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a whole product group and returns the Groups object from the business layer.
        /// </summary>
        public BO.Groups DeleteProductGroup(int pgroupId, int userId)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.DeleteProductGroup(pgroupId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the active product groups for the user as an array, not a paged grid.
        /// </summary>
        public BO.Groups[] GetAllActiveProductGroup(int userId, string filter)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetAllActiveProductGroup(userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns a paged grid of product groups.
        /// </summary>
        public BO.CustomGrid GetProductGroup(BO.PageingSorting objpage, int userId, string filter)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductGroup(objpage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the product search settings for one setting type string.
        /// </summary>
        public BO.SearchSettings[] GetProductSearchSettings(string settingType)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductSearchSettings(settingType);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches products by a setting name and value pair. productSearchvalues and
        /// productGroupId are forwarded so the business layer can narrow the results.
        /// </summary>
        public BO.Product[] GetProductSearchBySettings(string settingName, string settingValue, string productSearchvalues, int productGroupId, int _userId, string filter)
        {
            try
            {
                BLL.ProductGroup objBll = new BLL.ProductGroup();
                return objBll.GetProductSearchBySettings(settingName, settingValue, productSearchvalues, productGroupId, _userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the allowed and restricted items for a type id and for the customer, customer
        /// group and company ids passed in.
        /// </summary>
        public BO.CustomGrid GetAllowedAndRestrictedItems(int typeID, BO.PageingSorting objpage, int userId, int customerid, int custGrpId, int companyId, string fliter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetAllowedAndRestrictedItems(typeID, objpage, userId, customerid, custGrpId, companyId, fliter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves five kinds of rules (product, category, supplier, location and assembly) in one
        /// call and returns an int from the business layer.
        /// </summary>
        public int AddAllowedAndRestrictedRules(BO.AllowedAndRestrictedRules.ProductRules objProductRules, BO.AllowedAndRestrictedRules.CategoryRules objCategoryRules, BO.AllowedAndRestrictedRules.SupplierRules objSupplierRules, BO.AllowedAndRestrictedRules.LocationRules objLocationRules, BO.AllowedAndRestrictedRules.AssembliesRules objAssemblyRules, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.AddAllowedAndRestrictedRules(objProductRules, objCategoryRules, objSupplierRules, objLocationRules, objAssemblyRules, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// IsAllowed and IsRestricted are ints rather than bools and are forwarded unchanged with
        /// the customer, group and company ids.
        /// </summary>
        public string AllowedRestrictedbtmCheck(int typeId, int IsAllowed, int IsRestricted, int userId, int customerid, int custGrpId, int companyId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.AllowedRestrictedbtmCheck(typeId, IsAllowed, IsRestricted, userId, customerid, custGrpId, companyId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches suppliers or locations for the restriction screens, chosen by settingName and
        /// typeid.
        /// </summary>
        public BO.CustomGrid GetSuplierLocationSearchForRestricted(string settingName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetSuplierLocationSearchForRestricted(settingName, typeid, _userId, customerid, custGrpId, companyId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes restricted items and returns a refreshed grid rather than a status string.
        /// </summary>
        public BO.CustomGrid DeleteAllRestrictedItems(int typeId, int Resid, int customerid, int custGrpId, int companyId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteAllRestrictedItems(typeId, Resid, customerid, custGrpId, companyId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches customers and companies for the restriction screens by name and type id.
        /// </summary>
        public BO.CustomGrid SearchRestrictedandAllowdCustomerandCompany(string searchName, int typeid, int _userId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SearchRestrictedandAllowdCustomerandCompany(searchName, typeid, _userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages assemblies, with AssemblyCatId forwarded before the filter.
        /// </summary>
        public BO.CustomGrid GetManageAssemblies(BO.PageingSorting objpage, int userId, int AssemblyCatId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetManageAssemblies(objpage, userId, AssemblyCatId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes an assembly and returns a string result.
        /// </summary>
        public string DeleteAssemblies(int assemblyId, int userid)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteAssemblies(assemblyId, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves an assembly together with its items in one BO.Assemblies object.
        /// </summary>
        public BO.Assemblies SaveAssembliesandItems(BO.Assemblies objAssemblies, int userID)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveAssembliesandItems(objAssemblies, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads an assembly and its items by id.
        /// </summary>
        public BO.Assemblies AssembliesandItemsDetilsById(int id, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.AssembliesandItemsDetilsById(id, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches products to add to an assembly. AssemblyId is forwarded so the business layer
        /// knows which assembly the search is for.
        /// </summary>
        public BO.Product[] GetProductSearchForAssembly(string typename, string typeValue, string searchText, int _userId, int AssemblyId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductSearchForAssembly(typename, typeValue, searchText, _userId, AssemblyId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes one product from an assembly.
        /// </summary>
        public string DeleteAssemblyProduct(int AssemblyId, int ProductId, int userid)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteAssemblyProduct(AssemblyId, ProductId, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes a category link from an assembly. The assembly id comes first.
        /// </summary>
        public string DeleteCategoryAssemblyID(int AssemblyiD, int Categoryid, int UserId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteCategoryAssemblyID(AssemblyiD, Categoryid, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The parameter named CategoryId is again a whole Product object, used for the advanced
        /// search for an assembly.
        /// </summary>
        public BO.Product[] GetProductsAdvancedSearchForAssembly(BO.Product CategoryId, int AssembId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductsAdvancedSearchForAssembly(CategoryId, AssembId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the storefronts linked to one product.
        /// </summary>
        public BO.CustomGrid GetStoreFrontByProID(BO.PageingSorting objpage, int userId, int ProductId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetStoreFrontByProID(objpage, userId, ProductId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists all storefronts through BLL.Product, while storefront management above goes
        /// through BLL.SiteSettings. The method takes no user id or filter.
        /// </summary>
        public BO.StoreFront[] GetAllStoreFronts()
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetAllStoreFronts();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the storefront details for one product and storefront pair.
        /// </summary>
        public BO.StoreFront GetProductStoreFrontDetailsById(int StoreId, int ProductId, int UserId, string filter)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.GetProductStoreFrontDetailsById(StoreId, ProductId, UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves storefront and product inventory together from one StoreFront object.
        /// </summary>
        public BO.StoreFront SaveandUpdateStoreandProductInventory(BO.StoreFront StoreInventory, int UserId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.SaveandUpdateStoreandProductInventory(StoreInventory, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes a product from a storefront and returns the StoreFront result.
        /// </summary>
        public BO.StoreFront DeleteProductStoreFrontbyProID(int Storeid, int productID, int userId)
        {
            try
            {
                BLL.Product objBll = new BLL.Product();
                return objBll.DeleteProductStoreFrontbyProID(Storeid, productID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Order

        /// <summary>
        /// Order section: loads the details of one order for the given user.
        /// </summary>
        public Order GetOrderDetailsByID(int orderID, int userID)
        {
            try
            {
                // The unqualified Orders type is resolved through the using directives, while
                // later order methods write BLL.Orders in full.
                Orders objorder = new Orders();
                return objorder.GetOrderDetailsByID(orderID,userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// orderid comes before _userId, and customerID is the last argument. All of them go
        /// straight to the search.
        /// </summary>
        public Product[] GetProductSearchForOrders(string typename, string typeValue, string searchText, int orderid,int _userId, string filter,int customerID)
        {
            try
            {
                Orders objorder = new Orders();
                return objorder.GetProductSearchForOrders(typename, typeValue, searchText, orderid, _userId, filter, customerID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Changes an order status from the Order object passed in and returns the updated Order
        /// from the business layer.
        /// </summary>
        public Order ChangeOrderStatus( Order _objOrder, int userID)
        {
            try
            {
                Orders objorder = new Orders();
                return objorder.ChangeOrderStatus(_objOrder, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the tracking entries of an order.
        /// </summary>
        public CustomGrid GetAllTrackingByOrderId(int _orderid, PageingSorting objPage, int userId, string filter)
        {
            try
            {
                Orders objorder = new Orders();
                return objorder.GetAllTrackingByOrderId(_orderid, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Prices an array of products and returns a Product array. Whether it is the same array
        /// with prices filled in depends on the business layer.
        /// </summary>
        public Product[] GetPriceforProducts(Product[] objProduct, int userID)
        {
            try
            {
                Orders objorder = new Orders();
                return objorder.GetPriceforProducts(objProduct, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the order details linked to a quote.
        /// </summary>
        public CustomGrid GetOrderDetailsByQuoteID(int quoteID, PageingSorting objPage, int userID, string filter)
        {
            try
            {
                Orders objorder = new Orders();
                return objorder.GetOrderDetailsByQuoteID(quoteID, objPage, userID, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Computes price and quantity for products against a customer and returns a Quote.
        /// </summary>
        public Quote GetPriceQuantityforProducts(Product[] objProduct, BO.Customer.Detail objCus, int userID)
        {
            try
            {
                Orders objorder = new Orders();
                return objorder.GetPriceQuantityforProducts(objProduct, objCus, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages quotes through an explicit BLL.Orders.
        /// </summary>
        public BO.CustomGrid GetManageQuotes(BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetManageQuotes(objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Customer paging sits here and goes through BLL.Orders.
        /// </summary>
        public BO.CustomGrid GetManageCustomers(BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetManageCustomers(objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a quote with its customers and products in one call.
        /// </summary>
        public BO.Quote SaveAndUpdateQuotes(BO.Quote quoteInfo, BO.Customer.Detail[] objCustomer, BO.Product[] objProduct, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.SaveAndUpdateQuotes(quoteInfo, objCustomer, objProduct, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a quote and returns a string.
        /// </summary>
        public string DeleteQuote(int QuoteId, int UserId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.DeleteQuote(QuoteId, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads a quote by id, with the user id and filter.
        /// </summary>
        public BO.Quote GetQuoteDetailsbyID(int QuoteId, int UserId, string filter)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetQuoteDetailsbyID(QuoteId, UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches products for a quote. Quoteid and customerid are forwarded so the business
        /// layer can scope the search.
        /// </summary>
        public BO.Product[] GetProductSearchForQuotes(string typename, string typeValue, string searchText, int Quoteid, int _userId, string filter, int customerid)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetProductSearchForQuotes(typename, typeValue, searchText, Quoteid, _userId, filter, customerid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The Product-typed CategoryId drives the advanced search for a quote and a customer.
        /// </summary>
        public BO.Product[] GetProductsAdvancedSearchForQuote(BO.Product CategoryId, int QuoteId, int customerid)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetProductsAdvancedSearchForQuote(CategoryId, QuoteId, customerid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a quote and returns the Quote.
        /// </summary>
        public BO.Quote UpdateQuoteIsActiveStatus(int QuoteId, bool IsActive, int UserId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.UpdateQuoteIsActiveStatus(QuoteId, IsActive, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets a quote to a status id. No check is made here that the status id exists.
        /// </summary>
        public BO.Quote UpdateQuoteStatusByID(int quoteid, int statusId, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.UpdateQuoteStatusByID(quoteid, statusId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Converts a quote to an order from the customer id, quote id and product list. The result
        /// is still a Quote object.
        /// </summary>
        public BO.Quote SaveQuotetoOrderConversion(int customerID, int quoteID, BO.Product[] objProduct, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.SaveQuotetoOrderConversion(customerID, quoteID, objProduct, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages orders with SearchType and SearchNameType forwarded as ints alongside the search
        /// text.
        /// </summary>
        public BO.CustomGrid GetManageOrder(string searchName, int SearchType, int SearchNameType, BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetManageOrder(searchName, SearchType, SearchNameType, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes an order and returns a string.
        /// </summary>
        public string DeleteOrder(int orderId, int UserId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.DeleteOrder(orderId, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of an order.
        /// </summary>
        public BO.Order UpdateIsactiveStatusByOrderId(int orderId, bool IsActive, int UserId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.UpdateIsactiveStatusByOrderId(orderId, IsActive, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets an order's status id and returns the Order.
        /// </summary>
        public BO.Order UpdateStatusByOrderId(int orderId, int statusId, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.UpdateStatusByOrderId(orderId, statusId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates an order. emailID is forwarded as given between the order and the user
        /// id.
        /// </summary>
        public BO.Order SaveandUpdateOrder(BO.Order objOrder, string emailID, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.SaveandUpdateOrder(objOrder, emailID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Applies a coupon. The business layer returns a Tuple pairing a string with the order,
        /// and both parts reach the caller unchanged.
        /// </summary>
        public Tuple<string, BO.Order> ApplyCoupon(BO.Order objOrder, string couponcode, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.ApplyCoupon(objOrder, couponcode, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Applies product discounts and returns the same string-and-order Tuple shape as
        /// ApplyCoupon.
        /// </summary>
        public Tuple<string, BO.Order> ApplyDiscountForProducts(BO.Order objOrder, int userID)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.ApplyDiscountForProducts(objOrder, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the order address for a customer id. The method takes no user id.
        /// </summary>
        public BO.Order GetOrderAddressbyCustomerId(int customerId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetOrderAddressbyCustomerId(customerId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the payment methods visible to the user.
        /// </summary>
        public BO.PaymentType[] GetAllPaymentMethods(int userId, string filter)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetAllPaymentMethods(userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes a coupon from an order and returns a string-and-order Tuple.
        /// </summary>
        public Tuple<string, BO.Order> DeleteCoupon(BO.Order objOrder, string couponcode, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.DeleteCoupon(objOrder, couponcode, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Advanced product search for an order, scoped by the order id and customer id.
        /// </summary>
        public BO.Product[] GetProductsAdvancedSearchForOrder(BO.Product CategoryId, int orderId, int customerID)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetProductsAdvancedSearchForOrder(CategoryId, orderId, customerID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates shipping and tracking numbers for an order and its product lines in one call.
        /// </summary>
        public BO.Order UpdateShippingandTrackingNo(BO.Order _objOrder, BO.Product[] objProduct, int userId)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.UpdateShippingandTrackingNo(_objOrder, objProduct, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists shipping methods, despite the method name. It returns BO.ShippingMethod entries
        /// from BLL.Orders.
        /// </summary>
        public BO.ShippingMethod[] GetAllPaymentP21ServiceMethods(int userId, string filter)
        {
            try
            {
                BLL.Orders objBll = new BLL.Orders();
                return objBll.GetAllPaymentP21ServiceMethods(userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion
        #region Category
        /// <summary>
        /// Has no try/catch, so a failure in BLL.Category reaches the caller without being logged
        /// here.
        /// </summary>
        public Category[] GetCategoryByParentId(int ParentId, int UserID, string filter, int HierarchyId)
        {
            BLL.Category objBal = new BLL.Category();
            return objBal.GetCategoryByParentId(ParentId, UserID, filter, HierarchyId);
        }

        #endregion
        #region ProductAttribute
        /// <summary>
        /// Passes shopperId where most methods pass userId, and has no logging wrapper.
        /// </summary>
        public CustomGrid GetProductAttributesByProductId(int productId, PageingSorting objPageSort, int shopperId, string filter)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetProductAttributesByProductId(productId, objPageSort, shopperId, filter);
        }

        /// <summary>
        /// The parameter is named ParentId but is forwarded as the product id for the lookup of
        /// attributes not linked to the product.
        /// </summary>
        public ProductAttribute[] GetDisAssociateAttributesByProductId(int ParentId)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetDisAssociateAttributesByProductId(ParentId);
        }

        /// <summary>
        /// Saves one product attribute value. Type is a string and IsMultiLine a bool, both
        /// forwarded unchecked.
        /// </summary>
        public string SaveProductAttribute(int ProductId, string Type, bool IsMultiLine, int AttributeId, string AttributeValue, int userID)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.SaveProductAttribute(ProductId, Type, IsMultiLine, AttributeId, AttributeValue, userID);
        }

        /// <summary>
        /// Lists the price attributes. The method takes no arguments.
        /// </summary>
        public ProductAttribute[] GetAllPriceAttribute()
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetAllPriceAttribute();
        }

        #endregion

        #region UOM
        /// <summary>
        /// Lists all attribute types through BLL.Product, without a logging wrapper.
        /// </summary>
        public AttributeType[] GetAllAttribute()
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetAllAttribute();
        }
        /// <summary>
        /// Pages the units of measure of a product.
        /// </summary>
        public CustomGrid GetProductUOM(int ProductId, PageingSorting objPageSort, int userId, string filter)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetProductUOM(ProductId, objPageSort, userId, filter);
        }

        /// <summary>
        /// Lists the units of measure not yet on the product with the given id.
        /// </summary>
        public UOM[] GetRemainingUOM(int id)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetRemainingUOM(id);
        }

        /// <summary>
        /// Inserts or updates a product unit of measure and returns the UOM from the business
        /// layer.
        /// </summary>
        public UOM InsertAndUpdateProductUOM(UOM objpro, int userId)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.InsertAndUpdateProductUOM(objpro, userId);
        }

        #region PriceSetup
        /// <summary>
        /// Loads one attribute of a product by the product id and attribute id pair.
        /// </summary>
        public Product GetProdAttributeByProdAndAttrID(int productid,int attributeid)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetProdAttributeByProdAndAttrID(productid,attributeid);
        }

        /// <summary>
        /// Loads one unit of measure of a product by the product id and UOM id pair.
        /// </summary>
        public UOM GetUOMProductByProdAndUOMID(int productid, int UOMid)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetUOMProductByProdAndUOMID(productid, UOMid);
        }

        /// <summary>
        /// Updates price setup from a single Product object and returns a string. The method takes
        /// no user id.
        /// </summary>
        public string UpdateProductPriceSetup(Product _productBO)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.UpdateProductPriceSetup(_productBO);
        }
        #endregion PriceSetup
        #endregion UOM

        #region Catalog
        /// <summary>
        /// Pages catalogs with no try/catch, unlike the catalog methods that follow.
        /// </summary>
        public CustomGrid GetAllCatalog(PageingSorting objPage, int userID, string filter)
        {
            BLL.Catalog objBAL = new BLL.Catalog();
            return objBAL.GetAllCatalog(objPage, userID, filter);
        }

        /// <summary>
        /// Note that the filter comes before UserId here.
        /// </summary>
        public BO.Hierarchy[] GetHierarchybyCatalogID(int catalogId, String filter, int UserId)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.GetHierarchybyCatalogID(catalogId, filter, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Category autocomplete within one hierarchy. The category name is forwarded unchanged.
        /// </summary>
        public BO.Category[] GetCategoryForAutoComplete(int hierarchyId, String categoryName)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.GetCategoryForAutoComplete(hierarchyId, categoryName);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the products in a category. It takes no user id or filter.
        /// </summary>
        public BO.CustomGrid GetCategoryProductsbyCategoryId(int catId, BO.PageingSorting objPage)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.GetCategoryProductsbyCategoryId(catId, objPage);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Creates a hierarchy under a catalog from a name and description and returns a string.
        /// </summary>
        public string SaveHierarchybyCatalogID(int catalogId, string hName, string hDesc, int userId)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.SaveHierarchybyCatalogID(catalogId, hName, hDesc, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the categories not linked to a hierarchy.
        /// </summary>
        public BO.Category[] GetDisassociatedCategoryByHierarchyID(int hierarchyId)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.GetDisassociatedCategoryByHierarchyID(hierarchyId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the hierarchies not linked to a catalog.
        /// </summary>
        public BO.Hierarchy[] GetDisassociatedHierarchyByCatalogID(int catalogId)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.GetDisassociatedHierarchyByCatalogID(catalogId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Links an existing hierarchy to a catalog.
        /// </summary>
        public BO.Hierarchy SaveExistingHierarchy(int catalogId, int hierarchyid, int userid)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.SaveExistingHierarchy(catalogId, hierarchyid, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists statuses for the option value given. _statusOption is forwarded as is.
        /// </summary>
        public BO.Status[] GetAllStatus(int _statusOption)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.GetAllStatus(_statusOption);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads catalog information by id.
        /// </summary>
        public BO.Catalog GetCatalogInformationbyId(int _catalogId, int userID)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.GetCatalogInformationbyId(_catalogId, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards _assignedTo as the second argument, which is what separates this method from
        /// the status-by-id method below.
        /// </summary>
        public string SaveandUpdateCatalogStatus(int _catalogId, int _assignedTo, int _userId)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.SaveandUpdateCatalogStatus(_catalogId, _assignedTo, _userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards _statusTo as the second argument to set a catalog's status.
        /// </summary>
        public string SaveandUpdateCatalogStatusbyID(int _catalogId, int _statusTo, int _userId)
        {
            try
            {
                BLL.Catalog objBll = new BLL.Catalog();
                return objBll.SaveandUpdateCatalogStatusbyID(_catalogId, _statusTo, _userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Hierarchy
        /// <summary>
        /// Pages hierarchies without a logging wrapper.
        /// </summary>
        public CustomGrid GetAllHierarchy(PageingSorting objPage, int userID, string filter)
        {
            BLL.Hierarchy objBAL = new BLL.Hierarchy();
            return objBAL.GetAllHierarchy(objPage, userID, filter);
        }
        #endregion

        #region Catalog
        /// <summary>
        /// Saves a new catalog without a logging wrapper. The object returned is whatever
        /// BLL.Catalog builds.
        /// </summary>
        public Catalog SaveNewCatalog(Catalog boCatalog)
        {
            BLL.Catalog objBAL = new BLL.Catalog();
            return objBAL.SaveNewCatalog(boCatalog);
        }
        #endregion

        #region Category
        /// <summary>
        /// Category-grid variant of the attribute lookup by type id, served by BLL.Category.
        /// </summary>
        public ProductAttribute[] CatGrid_SelectAttributebyAttributeTypeID(int Typeid)
        {
            BLL.Category _objBAL = new BLL.Category();
            return _objBAL.CatGrid_SelectAttributebyAttributeTypeID(Typeid);
        }

        /// <summary>
        /// Category-grid find-and-replace. Its arguments match the product version, but it goes
        /// through BLL.Category.
        /// </summary>
        public CustomGrid CatGrid_GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText,string selectedoptions,string selectmatchcase,int isFind,int isReplace, int userId)
        {
            BLL.Category objBAL = new BLL.Category();
            return objBAL.CatGrid_GetFindReplaceProductAttributeValues(productId, attributeid, findText, replaceText, selectedoptions, selectmatchcase,isFind, isReplace, userId);
        }
        #endregion

        #region AttributeGroup
        /// <summary>
        /// Lists modules through BLL.Product, without a logging wrapper.
        /// </summary>
        public Module[] GetAllModules()
        {
            BLL.Product objBAL = new BLL.Product();
            return objBAL.GetAllModules();
        }
        /// <summary>
        /// Loads the attribute group types and groups for a product.
        /// </summary>
        public ProductAttributeGroupType[] GetProductAttributeGroupTypeAndGroups(int groupTypeID, int productID)
        {
            BLL.Product objBAL = new BLL.Product();
            return objBAL.GetProductAttributeGroupTypeAndGroups(groupTypeID, productID);
        }
        /// <summary>
        /// Attribute autocomplete by search text, with logging.
        /// </summary>
        public ProductAttribute[] GetAttributeForAutoComplete(string search)
        {
            try
            {
                BLL.Product objBAL = new BLL.Product();
                return objBAL.GetAttributeForAutoComplete(search);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the admin attribute group types.
        /// </summary>
        public BO.CustomGrid GetAdminAttributeGroupType(BO.PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.GetAdminAttributeGroupType(objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates an admin attribute group type.
        /// </summary>
        public BO.AttributeGroupType SaveAndUpdateAdminAttributeGroupType(BO.AttributeGroupType objAttrGroup, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.SaveAndUpdateAdminAttributeGroupType(objAttrGroup, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes an admin attribute group type.
        /// </summary>
        public BO.AttributeGroupType DeleteAdminAttributeGroupType(int grouptypeID, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.DeleteAdminAttributeGroupType(grouptypeID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the admin attribute groups under one group type.
        /// </summary>
        public BO.CustomGrid GetAdminAttributeGroup(int grouptypeID, BO.PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.GetAdminAttributeGroup(grouptypeID, objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes an admin attribute group.
        /// </summary>
        public BO.AttributeGroup DeleteAdminAttributeGroup(int groupid, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.DeleteAdminAttributeGroup(groupid, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves an admin attribute group.
        /// </summary>
        public BO.AttributeGroup SaveAdminAttributeGroup(BO.AttributeGroup objAttri, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.SaveAdminAttributeGroup(objAttri, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads an admin group type by id.
        /// </summary>
        public BO.AttributeGroupType GetAdminGroupTypebyID(int grouptypeID, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.GetAdminGroupTypebyID(grouptypeID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Reorders admin attribute group types from the grid alone.
        /// </summary>
        public BO.AttributeGroupType AdminAttributeGroupTypeSortOrder(BO.CustomGrid objgrouptype)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.AdminAttributeGroupTypeSortOrder(objgrouptype);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Reorders admin attribute groups from the grid alone.
        /// </summary>
        public BO.AttributeGroup AdminAttributeGroupSortOrder(BO.CustomGrid objgrouptype)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.AdminAttributeGroupSortOrder(objgrouptype);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches product attributes. typeID is the final argument, after the filter.
        /// </summary>
        public BO.ProductAttribute[] SearchProductAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId, string filter, int typeID)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.SearchProductAttributes(name, attrigrouptypeid, attrtypeid, userId, filter, typeID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the category attribute group types. This is the category counterpart of the admin
        /// version above.
        /// </summary>
        public BO.CustomGrid GetCategoryAttributeGroupType(BO.PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.GetCategoryAttributeGroupType(objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates a category attribute group type.
        /// </summary>
        public BO.AttributeGroupType SaveAndUpdateCategoryAttributeGroupType(BO.AttributeGroupType objAttrGroup, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.SaveAndUpdateCategoryAttributeGroupType(objAttrGroup, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a category attribute group type.
        /// </summary>
        public BO.AttributeGroupType DeleteCategoryAttributeGroupType(int grouptypeID, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.DeleteCategoryAttributeGroupType(grouptypeID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the category attribute groups within one group type.
        /// </summary>
        public BO.CustomGrid GetCategoryAttributeGroup(int grouptypeID, BO.PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.GetCategoryAttributeGroup(grouptypeID, objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a category attribute group.
        /// </summary>
        public BO.AttributeGroup DeleteCategoryAttributeGroup(int groupid, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.DeleteCategoryAttributeGroup(groupid, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a category attribute group.
        /// </summary>
        public BO.AttributeGroup SaveCategoryAttributeGroup(BO.AttributeGroup objAttri, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.SaveCategoryAttributeGroup(objAttri, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads a category group type by id.
        /// </summary>
        public BO.AttributeGroupType GetCategoryGroupTypebyID(int grouptypeID, int userID)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.GetCategoryGroupTypebyID(grouptypeID, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Reorders category attribute group types from the grid.
        /// </summary>
        public BO.AttributeGroupType CategoryAttributeGroupTypeSortOrder(BO.CustomGrid objgrouptype)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.CategoryAttributeGroupTypeSortOrder(objgrouptype);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Reorders category attribute groups from the grid.
        /// </summary>
        public BO.AttributeGroup CategoryAttributeGroupSortOrder(BO.CustomGrid objgrouptype)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.CategoryAttributeGroupSortOrder(objgrouptype);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The parameter is named groupTypeID and is forwarded with the active flag; the result is
        /// a BO.AttributeGroup.
        /// </summary>
        public BO.AttributeGroup AdminProductAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.AdminProductAttributeIsActiveStatusbyId(groupTypeID, IsActive, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Category counterpart of the toggle above, with the same argument shape.
        /// </summary>
        public BO.AttributeGroup AdminCategoryAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.AdminCategoryAttributeIsActiveStatusbyId(groupTypeID, IsActive, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Category attribute search. It takes no typeID, unlike SearchProductAttributes.
        /// </summary>
        public BO.ProductAttribute[] SearchCategoryAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId, string filter)
        {
            try
            {
                BLL.AttributeGroup objBll = new BLL.AttributeGroup();
                return objBll.SearchCategoryAttributes(name, attrigrouptypeid, attrtypeid, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region ProductType

        /// <summary>
        /// Pages product types without a logging wrapper.
        /// </summary>
        public CustomGrid GetAllProductType(PageingSorting objpage, int userId, string filter)
        {
            BLL.ProductType objProductType = new BLL.ProductType();
            return objProductType.GetAllProductType(objpage, userId, filter);
        }

        /// <summary>
        /// Loads one product type by id without a logging wrapper.
        /// </summary>
        public ProductType GetAllProductTypebyId(int productTypeID, int userId)
        {
            BLL.ProductType objProductType = new BLL.ProductType();
            return objProductType.GetAllProductTypebyId(productTypeID, userId);
        }

        /// <summary>
        /// Saves product type information, with logging.
        /// </summary>
        public ProductType SaveProductTypeInfomation(ProductType objPtype, int userId)
        {
            try
            {
                BLL.ProductType objBll = new BLL.ProductType();
                return objBll.SaveProductTypeInfomation(objPtype, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a product type.
        /// </summary>
        public ProductType DeleteProductType(int productTypeID, int userId)
        {
            try
            {
                BLL.ProductType objBll = new BLL.ProductType();
                return objBll.DeleteProductType(productTypeID, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The argument order is productTypeID, userId, isActive, which differs from the other
        /// toggles, where the flag comes second.
        /// </summary>
        public ProductType IsActiveStatusProductType(int productTypeID, int userId, bool isActive)
        {
            try
            {
                BLL.ProductType objBll = new BLL.ProductType();
                return objBll.IsActiveStatusProductType(productTypeID, userId, isActive);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion

        #region Attribute
        /// <summary>
        /// Toggles an attribute's active flag through BLL.AttributeGroup, with no logging wrapper.
        /// </summary>
        public string UpdateAttributeIsActive(int Id, bool IsActive, int UserID)
        {
            BLL.AttributeGroup objBal = new BLL.AttributeGroup();
            return objBal.UpdateAttributeIsActive(Id, IsActive, UserID);
        }
        #endregion

        #region Product
        /// <summary>
        /// Removes a unit of measure from a product without a logging wrapper.
        /// </summary>
        public UOM RemoveUOMfromProduct(int productID, int uomId, int userid)
        {
            BLL.Product objBLL = new BLL.Product();
            return objBLL.RemoveUOMfromProduct(productID, uomId, userid);
        }
        #endregion

        #region Role
        /// <summary>
        /// Uses the fully qualified RenreBex.BLL.Role type and has no try/catch.
        /// </summary>
        public PermissionGroupTypes[] GetPermissionGroupTypeByModuleID(int moduleID)
        {
            RenreBex.BLL.Role role = new RenreBex.BLL.Role();
            return role.GetPermissionGroupTypeByModuleID(moduleID);

        }

        /// <summary>
        /// Saves a role. The method takes no user id, so any actor must travel in objRole.
        /// </summary>
        public BO.Role SaveRole(BO.Role objRole)
        {
            try
            {
                BLL.Role objBll = new BLL.Role();
                return objBll.SaveRole(objRole);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Searches roles using the criteria held in objRole.
        /// </summary>
        public BO.Role[] SearchRoles(BO.Role objRole, int userId, string filter)
        {
            try
            {
                BLL.Role objBll = new BLL.Role();
                return objBll.SearchRoles(objRole, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads a role by id.
        /// </summary>
        public BO.Role GetRoleByID(int id, int userId)
        {
            try
            {
                BLL.Role objBll = new BLL.Role();
                return objBll.GetRoleByID(id, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes the role passed as an object rather than by id.
        /// </summary>
        public BO.Role DeleteRole(BO.Role objRole)
        {
            try
            {
                BLL.Role objBll = new BLL.Role();
                return objBll.DeleteRole(objRole);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the permissions of a role within a module and a submodule, through BLL.Permission.
        /// </summary>
        public BO.Permission[] GetPermissionbyRoleID(int RoleId, int moduleID, int submoduleID)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.GetPermissionbyRoleID(RoleId, moduleID, submoduleID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads one sub-permission for a role.
        /// </summary>
        public BO.Permission GetSubPermissionbyID(int roleId, int permissionId)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.GetSubPermissionbyID(roleId, permissionId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a permission value string for a role and permission pair.
        /// </summary>
        public BO.Permission SaveandUpdatePermissionValuebyID(int RoleID, int PermissionId, string permissionValue, int UserId)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.SaveandUpdatePermissionValuebyID(RoleID, PermissionId, permissionValue, UserId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Category
        /// <summary>
        /// Loads the attribute group types and groups for a category, without a logging wrapper.
        /// </summary>
        public CategoryAttributeGroupType[] GetCategoryAttributeGroupTypeAndGroups(int groupTypeID, int categoryID)
        {
            BLL.Category objBAL = new BLL.Category();
            return objBAL.GetCategoryAttributeGroupTypeAndGroups(groupTypeID, categoryID);
        }
        /// <summary>
        /// Saves category details, related categories, attributes and metadata in one call.
        /// hierarchyID comes last.
        /// </summary>
        public Category SaveCategoryDetails(Category CategoryInfo, Category[] RelatedCategory, CategoryAttributes[] CategoryAttributes, RenreBex.BO.SiteSettings.SiteSetting[] objmeta, int userId, int hierarchyID)
        {
            try
            {
                BLL.Category _objBAL = new BLL.Category();
                return _objBAL.SaveCategoryDetails(CategoryInfo, RelatedCategory, CategoryAttributes, objmeta, userId, hierarchyID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists related categories without a logging wrapper.
        /// </summary>
        public Category[] GetRelationShipByCategoryID(int categoryId, int hierarchyId, int UserID, string Filter)
        {
            BLL.Category _objBal = new BLL.Category();
            return _objBal.GetRelationShipByCategoryID(categoryId, hierarchyId, UserID, Filter);
        }

        /// <summary>
        /// Lists child categories. SelectedCatId is passed so the business layer can treat the
        /// selected category specially.
        /// </summary>
        public Category[] GetCategoryByParentIdWithoutChild(int ParentId, int UserID, string filter, int HierarchyId, int SelectedCatId)
        {
            BLL.Category _objBal = new BLL.Category();
            return _objBal.GetCategoryByParentIdWithoutChild(ParentId, UserID, filter, HierarchyId, SelectedCatId);
        }

        /// <summary>
        /// Lists categories and subcategories under a parent within a hierarchy.
        /// </summary>
        public BO.Category[] GetCategoryandSubCategoryByParentId(int ParentId, int hierarchyID, int userid, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryandSubCategoryByParentId(ParentId, hierarchyID, userid, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a category.
        /// </summary>
        public BO.Category UpdateCategoryActiveStatusbyID(int CatId, bool IsActive, int UserID)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.UpdateCategoryActiveStatusbyID(CatId, IsActive, UserID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Reorders categories from the grid for a user.
        /// </summary>
        public BO.Category CategorySortOrder(BO.CustomGrid objCat, int userID)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.CategorySortOrder(objCat, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Adds a new category.
        /// </summary>
        public BO.Category AddNewCategory(BO.Category objCat, int userID)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.AddNewCategory(objCat, userID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Copies or cuts a category. copyCutId is forwarded so the business layer can choose
        /// between the two operations.
        /// </summary>
        public BO.Category CopyCategory(int sourceCatId, int desCatId, int userID, int copyCutId, int selectedHierarchyId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.CopyCategory(sourceCatId, desCatId, userID, copyCutId, selectedHierarchyId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a category. The parent id is forwarded as the third argument.
        /// </summary>
        public BO.Category DeleteCategory(int categoryId, int userId, int parentcatid)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.DeleteCategory(categoryId, userId, parentcatid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages all categories.
        /// </summary>
        public BO.CustomGrid GetAllCategorybyPageing(BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetAllCategorybyPageing(objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a category into a hierarchy.
        /// </summary>
        public BO.Category SaveCategory(BO.Category objCat, int userID, int hierarchyId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.SaveCategory(objCat, userID, hierarchyId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads category information by id.
        /// </summary>
        public BO.Category GetCategoryInformationbyId(int catId, int userId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryInformationbyId(catId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the attribute values of a category.
        /// </summary>
        public BO.CustomGrid GetCategoryAttributeValuesId(int catId, BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryAttributeValuesId(catId, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the products of a category.
        /// </summary>
        public BO.CustomGrid GetCategoryProductsbyId(int catId, BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryProductsbyId(catId, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the attribute types with values for a category.
        /// </summary>
        public BO.AttributeType[] GetCatAttributesValuesbySelectedCategory(int catId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCatAttributesValuesbySelectedCategory(catId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves the category attribute values carried in objCat.
        /// </summary>
        public BO.Category SaveCategoryAttributeValues(BO.Category objCat, int userId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.SaveCategoryAttributeValues(objCat, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages products across a source category and a selected category.
        /// </summary>
        public BO.CustomGrid GetCategoryProductsbySelectedCatIds(int sourceCatId, int selectedCatId, BO.PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryProductsbySelectedCatIds(sourceCatId, selectedCatId, objPage, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Links products to a category. selectedProductIds is a string forwarded unparsed, and the
        /// user parameter is named userIds.
        /// </summary>
        public string SaveCategoryProductsbyId(int catid, string selectedProductIds, int userIds)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.SaveCategoryProductsbyId(catid, selectedProductIds, userIds);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a category attribute. AttrType is forwarded with the flag.
        /// </summary>
        public BO.Category UpdateCategoryAttrActiveStatusbyID(int CatId, int AttrType, bool IsActive, int UserID)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.UpdateCategoryAttrActiveStatusbyID(CatId, AttrType, IsActive, UserID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Applies attributes to category products. The parallel arrays productIds, attributeId,
        /// attributevalues and isMultiline are forwarded as given, so their lengths and alignment
        /// are checked, if at all, by the business layer.
        /// </summary>
        public string SaveAttributestoCategoryProducts(int catId, string[] productIds, string[] attributeId, string[] attributevalues, string[] isMultiline, bool isOverWrite, bool typeOfOp, int userId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.SaveAttributestoCategoryProducts(catId, productIds, attributeId, attributevalues, isMultiline, isOverWrite, typeOfOp, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the categories of a hierarchy. Only a hierarchy id, user id and filter are passed.
        /// </summary>
        public BO.Category[] GetCategoryByHierarchyIDandParentId(Int32 hierarchyId, Int32 userId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryByHierarchyIDandParentId(hierarchyId, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads category relationships by hierarchy, parent and selected category ids.
        /// </summary>
        public BO.Category[] GetCategoryRelationShipByHierarchyIDAndCategoryID(Int32 hierarchyId, Int32 parentCategoryId, Int32 selectedCategoryId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryRelationShipByHierarchyIDAndCategoryID(hierarchyId, parentCategoryId, selectedCategoryId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the attributes not linked to a category.
        /// </summary>
        public BO.CustomGrid GetAttributesNotAssociatedToCategory(int typeId, int _categoryId, int _categoryAttrId, BO.PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetAttributesNotAssociatedToCategory(typeId, _categoryId, _categoryAttrId, objPageSort, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the admin category group types for a user.
        /// </summary>
        public BO.AttributeGroupType[] GetAllAdminCategoryGroupType(Int32 UserId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetAllAdminCategoryGroupType(UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads category information with a filter, unlike GetCategoryInformationbyId.
        /// </summary>
        public BO.Category GetCategoryInformationbyCategoryId(int catId, int userId, string filter)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryInformationbyCategoryId(catId, userId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the category attribute data types.
        /// </summary>
        public BO.AttributeType[] GetCategoryDataType()
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.GetCategoryDataType();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Links searched attributes to a category. The id string is forwarded unparsed.
        /// </summary>
        public BO.Category SaveSearchAttrToCategoryAttribute(string _attrbuteIds, Int32 _categoryId, Int32 _userId, Int32 _groupTypeId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.SaveSearchAttrToCategoryAttribute(_attrbuteIds, _categoryId, _userId, _groupTypeId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes one attribute from a category and returns a String.
        /// </summary>
        public String DeleteCategoryAttributebyID(Int32 _categoryId, Int32 _attributeId, Int32 _userId)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.DeleteCategoryAttributebyID(_categoryId, _attributeId, _userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes a product from a category. The product id comes first.
        /// </summary>
        public string DeleteCategoryProductbyID(int productid, int categoryid, int userid)
        {
            try
            {
                BLL.Category objBll = new BLL.Category();
                return objBll.DeleteCategoryProductbyID(productid, categoryid, userid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        #endregion

        #region Permissions

        /// <summary>
        /// Permissions section: lists the permissions for the role object passed in.
        /// </summary>
        public BO.Permission[] ViewPermissions(BO.Role objRole)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.ViewPermissions(objRole);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes the permission passed as an object.
        /// </summary>
        public BO.Permission DeletePermission(BO.Permission objPermission)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.DeletePermission(objPermission);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a permission.
        /// </summary>
        public BO.Permission SavePermission(BO.Permission objPermission)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.SavePermission(objPermission);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads a permission by id.
        /// </summary>
        public BO.Permission GetPermissionByID(int id)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.GetPermissionByID(id);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// The value int is forwarded so the business layer can decide whether to link or unlink
        /// the permission and role.
        /// </summary>
        public BO.Permission AssociateDisassociatePermissionAndRole(int roleid, int permissionid, int value)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.AssociateDisassociatePermissionAndRole(roleid, permissionid, value);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists permissions by role through a separate business method from ViewPermissions.
        /// </summary>
        public BO.Permission[] ViewPermissionsByRole(BO.Role objRole)
        {
            try
            {
                BLL.Permission objBll = new BLL.Permission();
                return objBll.ViewPermissionsByRole(objRole);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion

        #region StylesAndThemes

        /// <summary>
        /// Lists all styles and themes.
        /// </summary>
        public BO.StylesAndThemes[] GetAllStylesAndThemes()
        {
            try
            {
                BLL.StylesAndThemes objBll = new BLL.StylesAndThemes();
                return objBll.GetAllStylesAndThemes();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards type1, type2 and portalid unchanged and returns the resulting array.
        /// </summary>
        public BO.StylesAndThemes[] SaveStylesAndThemes(int type1, int type2, int portalid)
        {
            try
            {
                BLL.StylesAndThemes objBll = new BLL.StylesAndThemes();
                return objBll.SaveStylesAndThemes(type1, type2, portalid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion

        #region Family

        /// <summary>
        /// Lists the families visible to the user.
        /// </summary>
        public BO.Family[] GetAllFamily(int UserId, string filter)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.GetAllFamily(UserId, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads a family with its attributes by id.
        /// </summary>
        public BO.Family GetAttributesbyFamilyId(int _familyId)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.GetAttributesbyFamilyId(_familyId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves a family.
        /// </summary>
        public BO.Family SaveFamily(BO.Family objfamily, int userId)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.SaveFamily(objfamily, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes a family.
        /// </summary>
        public BO.Family DeleteFamily(int _familyId, int _userId)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.DeleteFamily(_familyId, _userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes one attribute from a family. The method takes no user id.
        /// </summary>
        public BO.Family DeleteAttributebyFamilyId(int _familyId, int _attributeid)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.DeleteAttributebyFamilyId(_familyId, _attributeid);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the product families.
        /// </summary>
        public BO.CustomGrid GetProductFamily(BO.PageingSorting objsort, int userid, string filter)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.GetProductFamily(objsort, userid, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads family information by id.
        /// </summary>
        public BO.Family GetFamilyInformationbyId(int familyId, int userId)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.GetFamilyInformationbyId(familyId, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Saves or updates a product family. The parameter is named objGroup but holds a
        /// BO.Family.
        /// </summary>
        public BO.Family SaveAndUpdateProductFamily(BO.Family objGroup, int userId)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.SaveAndUpdateProductFamily(objGroup, userId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Toggles the active flag of a family and returns a string.
        /// </summary>
        public string UpdateProductFamilyIsActiveStatusByID(int familyId, bool IsActive, int UserID)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.UpdateProductFamilyIsActiveStatusByID(familyId, IsActive, UserID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the attributes not yet in a family.
        /// </summary>
        public BO.ProductAttribute[] GetAttributeNotAssociateFamily(int familyId)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.GetAttributeNotAssociateFamily(familyId);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Pages the attributes in a family.
        /// </summary>
        public BO.CustomGrid GetAttributeAssociateFamily(int familyId, BO.PageingSorting objsort, int userid, string filter)
        {
            try
            {
                BLL.Family objBll = new BLL.Family();
                return objBll.GetAttributeAssociateFamily(familyId, objsort, userid, filter);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
        #endregion

        #region Import

        /// <summary>
        /// Import section: lists the attributes available for import through the Import business
        /// class, with no logging wrapper.
        /// </summary>
        public AttributeType[] GetAllAttributesForIMPORT()
        {
            Import _objBAL = new Import();
            return _objBAL.GetAllAttributesForIMPORT();
        }

        /// <summary>
        /// Imports one row. Categories, the product, product and category attributes, modules, the
        /// supplier, the row index and the running ImportLog are passed together, and the ImportLog
        /// array from the business layer is returned. Failures are not logged here.
        /// </summary>
        public ImportLog[] FinalImport(Category[] impObjCategory, Product impObjProduct, ProductAttribute[] impObjProdAttr, CategoryAttributes[] impObjCatAttr,
            int userID, int hierarchyId, Module[] impObjModule, BO.Supplier impObjSupplier, int rowIndex, ImportLog importLog)
        {
            Import _objBAL = new Import();
            return _objBAL.FinalImport(impObjCategory, impObjProduct, impObjProdAttr, impObjCatAttr, userID, hierarchyId, impObjModule, impObjSupplier, rowIndex, importLog);
        }

        /// <summary>
        /// Returns nothing. The summary log and the detail array are handed to the business layer,
        /// and an exception there reaches the caller unlogged.
        /// </summary>
        public void SaveImportLogDetails(ImportLog objImportDetails, ImportLog[] arrImportDetailForAWSDynamoDB)
        {
            Import _objBAL = new Import();
            _objBAL.SaveImportLogDetails(objImportDetails, arrImportDetailForAWSDynamoDB);
        }

        /// <summary>
        /// Pages the import log entries.
        /// </summary>
        public CustomGrid GetImportLogDetails(PageingSorting objPage, int userID, string filter)
        {
            Import _objBAL = new Import();
            return _objBAL.GetImportLogDetails(objPage, userID, filter);
        }
        /// <summary>
        /// Pages the import log for one processID from the Solr-backed store named by the method,
        /// forwarding the paging, user id and filter.
        /// </summary>
        public CustomGrid GetImportLogDetailsFromSolr(string processID, PageingSorting objPage, int userID, string filter)
        {
            Import _objBAL = new Import();
            return _objBAL.GetImportLogDetailsFromSolr(processID, objPage, userID, filter);
        }
        #endregion

    }
}
