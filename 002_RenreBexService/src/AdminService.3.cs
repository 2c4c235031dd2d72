using System;
using RenreBex.BLL;
using RenreBex.BO;
using RenreBex.BO.Export;
using RenreBex.BO.Orders;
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
        /// Each call makes a new BLL.CMS and drops it when the call returns, so no state is shared
        /// between requests through this service object. The other wrappers in this class follow
        /// the same pattern with their own BLL types.
        /// </summary>
        public string UpdatePageIsActiveStatusByID(int pageID, bool IsActive, int userid)
        {
            try
            {
                BLL.CMS objCMS = new BLL.CMS();
                return objCMS.UpdatePageIsActiveStatusByID(pageID, IsActive, userid);

            }
            catch (Exception ex)
            {
                // The error is logged before it leaves the service, so it is recorded even when
                // WCF turns it into a generic fault for the caller.
                Log.Instance.Write(ex);
                // A bare "throw;" keeps the original stack trace, so the logged exception and the
                // one WCF sees both point at the BLL frame that failed. "throw ex;" would reset
                // the trace to this line. Because the method must return a string, dropping the
                // rethrow would also need a return value here.
                throw;
            }
        }

        /// <summary>
        /// The deleted block's result comes back as a CMSinformation rather than a bool, so the
        /// caller reads the outcome from the BLL's returned object.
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
        /// One operation sorts both pages and blocks. typeID is passed through unchanged and is the
        /// only input, besides the grid rows, that tells the BLL which kind is being reordered.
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
        /// The parent menu id and the type id are both plain ints. Swapping them at a call site
        /// still compiles, so keep the argument order matching the BLL signature.
        /// </summary>
        public CustomGrid GetMenuByTypeID(int typeID, int parentMenuId, PageingSorting objPage, int userId, string filter)
        {
            try
            {
            BLL.CMS objbad = new BLL.CMS();
            return objbad.GetMenuByTypeID(typeID, parentMenuId, objPage, userId, filter);
            }
            catch(Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// blockID is forwarded with the search arguments so the BLL can scope the product search
        /// to that block.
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
        /// The Content object, the target contentID and the title are all passed on together. This
        /// wrapper does not check whether contentID matches anything inside objpro.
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
        /// This is the only CMS read here that takes no user id or filter. Whatever the BLL returns
        /// is handed back as is.
        /// </summary>
        public Menu[] GetAllParentMenus()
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

        public Menu GetMenuByID(int menuID, int userId, string filter)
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

        public Menu DeleteMenu(int menuID, int userId)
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
        /// templateid is passed after userId, unlike the other save calls in this region, which
        /// take only the object and the user.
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
        /// The status update returns a string produced by the BLL. This layer neither parses nor
        /// checks it.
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
        /// The slider list takes an extra typeId after the filter. The other CMS list calls have no
        /// type argument.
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
        /// Slider ordering receives only the grid, with no user id or type. Whatever order the rows
        /// carry is what the BLL gets.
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
        /// Menu ordering, like slider ordering, has no typeID argument, unlike
        /// PageAndBlockSortOrder.
        /// </summary>
        public Menu MenuSortorder(CustomGrid objSort) 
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
        #endregion
        #region Sitesettings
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
        /// The whole array goes to the BLL in one call, and a single SiteSetting comes back, not
        /// one per input element.
        /// </summary>
        public SiteSetting SaveAndUpdateSiteSetting(SiteSetting[] objInfo, int userId)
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
        /// The default flag is forwarded as given. This layer does not clear the default on any
        /// other country.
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
        /// Global metadata is saved as an array in one call, the same shape as
        /// SaveAndUpdateSiteSetting.
        /// </summary>
        public SiteSetting SaveGlobalMetaDataSetting(SiteSetting[] objsite, int userId)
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
        /// metaID and metatype are both ints and sit next to each other. Passing them in the wrong
        /// order still compiles.
        /// </summary>
        public SiteSetting[] GetProductAndCategoryMetaDataSettingByID(int metaID, int metatype, string filter, int userId)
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

        #endregion

        #region Product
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
        /// This method sits in the Product region but uses BLL.AttributeGroup, not BLL.Product.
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
        /// Four user, customer, group and company ids are passed positionally, all as ints. Keep
        /// their order identical to the BLL signature, because a swap is not caught by the
        /// compiler.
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

       
        #endregion

        #region Order

        public Order GetOrderDetailsByID(int orderID, int userID)
        {
            try
            {
                // Order calls go through the Orders BLL type, not a type named Order. Order here
                // is the business object that is returned.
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
        /// orderid comes before _userId and customerID comes last. This order differs from the
        /// restricted product search, so check positions when editing either one.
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
        /// The whole Order object is sent. Which fields the status change reads is decided by the
        /// BLL, not here.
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
        /// The priced products come back as a new array from the BLL. Callers should use the return
        /// value rather than rely on the input array being changed.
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
        /// The customer is passed as a Customer.Detail alongside the products, and the result is a
        /// Quote, not a product array.
        /// </summary>
        public Quote GetPriceQuantityforProducts(Product[] objProduct, Customer.Detail objCus, int userID)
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
        #endregion
        #region Category
        /// <summary>
        /// From here on, many wrappers have no try/catch. Their exceptions reach WCF without being
        /// logged by this class, so add the same log-and-rethrow block if they need logging.
        /// </summary>
        public Category[] GetCategoryByParentId(int ParentId, int UserID, string filter, int HierarchyId)
        {
            BLL.Category objBal = new BLL.Category();
            return objBal.GetCategoryByParentId(ParentId, UserID, filter, HierarchyId);
        }

        #endregion
        #region ProductAttribute
        public CustomGrid GetProductAttributesByProductId(int productId, PageingSorting objPageSort, int shopperId, string filter)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetProductAttributesByProductId(productId, objPageSort, shopperId, filter);
        }

        public ProductAttribute[] GetDisAssociateAttributesByProductId(int ParentId)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetDisAssociateAttributesByProductId(ParentId);
        }

        /// <summary>
        /// Type, IsMultiLine and AttributeValue are passed as separate arguments, not in one
        /// object. The ids and the value must stay in the BLL's order.
        /// </summary>
        public string SaveProductAttribute(int ProductId, string Type, bool IsMultiLine, int AttributeId, string AttributeValue, int userID)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.SaveProductAttribute(ProductId, Type, IsMultiLine, AttributeId, AttributeValue, userID);
        }

        public ProductAttribute[] GetAllPriceAttribute()
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetAllPriceAttribute();
        }

        #endregion

        #region UOM
        public AttributeType[] GetAllAttribute()
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetAllAttribute();
        }
        public CustomGrid GetProductUOM(int ProductId, PageingSorting objPageSort, int userId, string filter)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetProductUOM(ProductId, objPageSort, userId, filter);
        }

        public UOM[] GetRemainingUOM(int id)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetRemainingUOM(id);
        }

        public UOM InsertAndUpdateProductUOM(UOM objpro, int userId)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.InsertAndUpdateProductUOM(objpro, userId);
        }

        #region PriceSetup
        /// <summary>
        /// productid and attributeid are both ints. Their order must match the BLL call.
        /// </summary>
        public Product GetProdAttributeByProdAndAttrID(int productid,int attributeid)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetProdAttributeByProdAndAttrID(productid,attributeid);
        }

        public UOM GetUOMProductByProdAndUOMID(int productid, int UOMid)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.GetUOMProductByProdAndUOMID(productid, UOMid);
        }

        /// <summary>
        /// The price setup takes only the product object, with no user id, so nothing about the
        /// caller is passed down from here.
        /// </summary>
        public string UpdateProductPriceSetup(Product _productBO)
        {
            BLL.Product objBal = new BLL.Product();
            return objBal.UpdateProductPriceSetup(_productBO);
        }
        #endregion PriceSetup
        #endregion UOM

        #region Catalog
        public CustomGrid GetAllCatalog(PageingSorting objPage, int userID, string filter)
        {
            BLL.Catalog objBAL = new BLL.Catalog();
            return objBAL.GetAllCatalog(objPage, userID, filter);
        }
        #endregion

        #region Hierarchy
        public CustomGrid GetAllHierarchy(PageingSorting objPage, int userID, string filter)
        {
            BLL.Hierarchy objBAL = new BLL.Hierarchy();
            return objBAL.GetAllHierarchy(objPage, userID, filter);
        }
        #endregion

        #region Catalog
        /// <summary>
        /// The catalog save takes no user id, unlike most save operations in this class.
        /// </summary>
        public Catalog SaveNewCatalog(Catalog boCatalog)
        {
            BLL.Catalog objBAL = new BLL.Catalog();
            return objBAL.SaveNewCatalog(boCatalog);
        }
        #endregion

        #region Category
        public ProductAttribute[] CatGrid_SelectAttributebyAttributeTypeID(int Typeid)
        {
            BLL.Category _objBAL = new BLL.Category();
            return _objBAL.CatGrid_SelectAttributebyAttributeTypeID(Typeid);
        }

        /// <summary>
        /// The product and attribute ids arrive as strings, and the find and replace switches as
        /// ints. All of these are passed through without conversion or checks.
        /// </summary>
        public CustomGrid CatGrid_GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText,string selectedoptions,string selectmatchcase,int isFind,int isReplace, int userId)
        {
            BLL.Category objBAL = new BLL.Category();
            return objBAL.CatGrid_GetFindReplaceProductAttributeValues(productId, attributeid, findText, replaceText, selectedoptions, selectmatchcase,isFind, isReplace, userId);
        }
        #endregion

        #region AttributeGroup
        public Module[] GetAllModules()
        {
            BLL.Product objBAL = new BLL.Product();
            return objBAL.GetAllModules();
        }
        public ProductAttributeGroupType[] GetProductAttributeGroupTypeAndGroups(int groupTypeID, int productID)
        {
            BLL.Product objBAL = new BLL.Product();
            return objBAL.GetProductAttributeGroupTypeAndGroups(groupTypeID, productID);
        }
        /// <summary>
        /// This is the only method in the AttributeGroup region that logs and rethrows. The other
        /// two let exceptions pass unlogged.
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
        #endregion

        #region ProductType

        public CustomGrid GetAllProductType(PageingSorting objpage, int userId, string filter)
        {
            BLL.ProductType objProductType = new BLL.ProductType();
            return objProductType.GetAllProductType(objpage, userId, filter);
        }

        public ProductType GetAllProductTypebyId(int productTypeID, int userId)
        {
            BLL.ProductType objProductType = new BLL.ProductType();
            return objProductType.GetAllProductTypebyId(productTypeID, userId);
        }

        /// <summary>
        /// The ProductType writes log and rethrow, while the two reads above do not.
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
        /// This method's argument order is (id, userId, isActive), while the other IsActive updates
        /// use (id, isActive, userId).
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
        public string UpdateAttributeIsActive(int Id, bool IsActive, int UserID)
        {
            BLL.AttributeGroup objBal = new BLL.AttributeGroup();
            return objBal.UpdateAttributeIsActive(Id, IsActive, UserID);
        }
        #endregion

        #region Product
        public UOM RemoveUOMfromProduct(int productID, int uomId, int userid)
        {
            BLL.Product objBLL = new BLL.Product();
            return objBLL.RemoveUOMfromProduct(productID, uomId, userid);
        }
        #endregion

        #region Role
        /// <summary>
        /// The fully qualified name picks the BLL Role type directly, without relying on a using
        /// alias.
        /// </summary>
        public PermissionGroupTypes[] GetPermissionGroupTypeByModuleID(int moduleID)
        {
            RenreBex.BLL.Role role = new RenreBex.BLL.Role();
            return role.GetPermissionGroupTypeByModuleID(moduleID);

        }
        #endregion

        #region Category
        public CategoryAttributeGroupType[] GetCategoryAttributeGroupTypeAndGroups(int groupTypeID, int categoryID)
        {
            BLL.Category objBAL = new BLL.Category();
            return objBAL.GetCategoryAttributeGroupTypeAndGroups(groupTypeID, categoryID);
        }
        /// <summary>
        /// The category, its related categories, its attributes and its metadata are passed in one
        /// call. Whether they are saved together or one by one is decided in the BLL.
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

        public Category[] GetRelationShipByCategoryID(int categoryId, int hierarchyId, int UserID, string Filter)
        {
            BLL.Category _objBal = new BLL.Category();
            return _objBal.GetRelationShipByCategoryID(categoryId, hierarchyId, UserID, Filter);
        }

        public Category[] GetCategoryByParentIdWithoutChild(int ParentId, int UserID, string filter, int HierarchyId, int SelectedCatId)
        {
            BLL.Category _objBal = new BLL.Category();
            return _objBal.GetCategoryByParentIdWithoutChild(ParentId, UserID, filter, HierarchyId, SelectedCatId);
        }
        #endregion

        #region Import

        public AttributeType[] GetAllAttributesForIMPORT()
        {
            Import _objBAL = new Import();
            return _objBAL.GetAllAttributesForIMPORT();
        }

        /// <summary>
        /// FinalImport takes a rowIndex and the running ImportLog and passes them unchanged. The
        /// returned ImportLog array is whatever the BLL builds for this call.
        /// </summary>
        public ImportLog[] FinalImport(Category[] impObjCategory, Product impObjProduct, ProductAttribute[] impObjProdAttr, CategoryAttributes[] impObjCatAttr,
            int userID, int hierarchyId, Module[] impObjModule, Supplier impObjSupplier, int rowIndex, ImportLog importLog)
        {
            Import _objBAL = new Import();
            return _objBAL.FinalImport(impObjCategory, impObjProduct, impObjProdAttr, impObjCatAttr, userID, hierarchyId, impObjModule, impObjSupplier, rowIndex, importLog);
        }

        /// <summary>
        /// This is a void operation, so the caller gets no result. A failure only shows up as a
        /// fault, and it is not logged here.
        /// </summary>
        public void SaveImportLogDetails(ImportLog objImportDetails, ImportLog[] arrImportDetailForAWSDynamoDB)
        {
            Import _objBAL = new Import();
            _objBAL.SaveImportLogDetails(objImportDetails, arrImportDetailForAWSDynamoDB);
        }

        public CustomGrid GetImportLogDetails(PageingSorting objPage, int userID, string filter)
        {
            Import _objBAL = new Import();
            return _objBAL.GetImportLogDetails(objPage, userID, filter);
        }
        /// <summary>
        /// processID is the first argument and selects which import's log details are read. Paging
        /// and filter follow as in the other grid calls.
        /// </summary>
        public CustomGrid GetImportLogDetailsFromSolr(string processID, PageingSorting objPage, int userID, string filter)
        {
            Import _objBAL = new Import();
            return _objBAL.GetImportLogDetailsFromSolr(processID, objPage, userID, filter);
        }
        #endregion

    }
}
