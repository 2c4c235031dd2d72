/*
 * Forwards service calls for import/export status, order status history, post types, posts, dealer
 * websites and settings, dealer CMS pages, blocks and menus, dealer allowed/restricted rules and
 * dealer promotion rules to the business layer. Each public method creates a new business object
 * (Import, Orders, BLL.PostType, BLL.Post or a BLL.DealerPortal class) for that single call and
 * returns its result unchanged, so no state is shared between calls and no call order is required
 * here. Most methods write any exception to Log.Instance and rethrow it. The import/export methods
 * and three website lookups have no such wrapper. A private helper turns a category array into XML
 * text.
 */
using System;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Web;
using RenreBex.Service.Admin;
using RenreBex.BO.Promotion;
using RenreBex.BLL;
using RenreBex.Common;
using RenreBex.BO;

namespace RenreBex.Service
{
    public partial class AdminService : Admin.IShopper, Admin.IAccount, Admin.IRoles, Admin.IPermissions, Admin.IStylesAndThemes, Admin.IProduct, Admin.ICategory, Admin.IAttribute,Admin.ICatalog, Admin.IHierarchy, Admin.IFamily, Admin.ISupplier, Admin.IUserGroup, Admin.ICustomer, Admin.IImportExport, Admin.IAudittorial, Admin.IOutput, Admin.ICommon,Admin.IOrder, Admin.IPromotion, Admin.ICMS, Admin.ISiteSettings, Admin.IPostType, Admin.IBulk,
        DealerPortal.IWebsite, DealerPortal.IDealerCMS, DealerPortal.IDealerProduct, DealerPortal.IDealerCustomer, DealerPortal.IDealerOrder
    {
        #region ImportExport

        /// <summary>
        /// Service method to restore error log
        /// </summary>
        /// <param name="processID"></param>
        public void RestoreImportLog(string processID)
        {
            // A new Import is created for this call alone and receives the process ID untouched.
            // There is no try/catch, so an exception leaves this method without being written to
            // Log.Instance, unlike the wrapped methods further down.
            Import objImport = new Import();
            objImport.RestoreImportLog(processID);
        }

        /// <summary>
        /// Service method to restore error log item
        /// </summary>
        /// <param name="processID"></param>
        /// <param name="uniqueID"></param>
        public void RestoreImportLogItem(string processID, string uniqueID)
        {
            // Same per-call Import pattern as RestoreImportLog. Both IDs are forwarded in the
            // order they arrive, and exceptions propagate unlogged.
            Import objImport = new Import();
            objImport.RestoreImportLogItem(processID, uniqueID);
        }

        /// <summary>
        /// The method is void, so whatever Import.GetExportDetails produces is not returned from
        /// here. Any effect comes only through objExport or through work done inside Import.
        /// </summary>
        public void GetExportDetails(Export objExport)
        {
            Import objImport = new Import();
            objImport.GetExportDetails(objExport);
        }

        /// <summary>
        /// The caller's Export goes straight to Import, and the object Import hands back is
        /// returned. Nothing here checks whether it is the same instance that was passed in or
        /// whether it is null.
        /// </summary>
        public Export GetExportDataStatus(Export objExport)
        {
            Import objImport = new Import();
            return objImport.GetExportDataStatus(objExport);
        }

        /// <summary>
        /// Takes no paging or filter, so the full array produced by Import.GetAllExportDataStatus
        /// reaches the caller as-is. No logging wrapper surrounds the call.
        /// </summary>
        public Export[] GetAllExportDataStatus()
        {
            Import objImport = new Import();
            return objImport.GetAllExportDataStatus();
        }

        /// <summary>
        /// Only the Export object is passed. Any category selection the result depends on must
        /// already be set on objExport before the call.
        /// </summary>
        public ProductAttribute[] GetExportAttributesForSelectedCategory(Export objExport)
        {
            Import objImport = new Import();
            return objImport.GetExportAttributesForSelectedCategory(objExport);
        }
        #endregion

        #region "OrderStatusHistory"
        /// <summary>
        /// GetOrderStatusHistory
        /// </summary>
        /// <param name="id"></param>
        /// <param name="isorder"></param>
        /// <returns></returns>
        public CustomGrid GetOrderStatusHistory(int id, int isorder,PageingSorting objPage,int userId,string filter)
        {
            try
            {
                // A fresh Orders object per request. The five arguments are forwarded positionally
                // in the declared order, so any change to the business-layer signature must be
                // mirrored here; id, isorder and userId are all int, so a swap would still
                // compile.
                Orders objOrders = new Orders();
                return objOrders.GetOrderStatusHistory(id, isorder,objPage,userId,filter);
            }
            catch (Exception exc)
            {
                // Written without a LogType, unlike the Post and PostType methods that pass
                // LogType.ERROR explicitly. Keep the two forms distinct if log severity filtering
                // matters.
                Log.Instance.Write(exc);
                // A bare throw, rather than throw exc, rethrows the same exception with its
                // original stack trace after it has been logged.
                throw;
            }
        }
        #endregion

        #region Post Type ServiceMethods
        public CustomGrid GetAllPostType(PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                // Delegates to GetAllPostTypesID, whose name differs from this service method.
                // Paging, user and filter are passed through unchanged, and the grid comes back as
                // built by BLL.PostType.
                BLL.PostType Obj = new BLL.PostType();
                return Obj.GetAllPostTypesID(objPageSort, userId, filter);
            }
            catch (Exception exc)
            {
                // Logged with LogType.ERROR before rethrowing.
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }
    
        public RenreBex.BO.PostType DeletePostType(int postID)
        {
            try
            {
                // Only the ID reaches the business layer. Unlike GetPostTypeByID and the status
                // toggle, no userId is forwarded for a delete.
                BLL.PostType Obj = new BLL.PostType();
                return Obj.DeletePostType(postID);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }

        public RenreBex.BO.PostType GetPostTypeByID(int postID, int userId)
        {
            try
            {
                // postID and userId are both int and forwarded positionally, so their order must
                // match BLL.PostType.GetPostTypeByID.
                BLL.PostType Obj = new BLL.PostType();
                return Obj.GetPostTypeByID(postID, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }

        public RenreBex.BO.PostType PostTypeIsActiveStatus(int PostId, int userId, bool IsActive)
        {
            try
            {
                BLL.PostType _objPostType = new BLL.PostType();
                // Logged with the one-argument Write overload, whereas the delete and lookup
                // beside it pass LogType.ERROR.
                return _objPostType.PostTypeIsActiveStatus(PostId, userId, IsActive);
            }
            catch (Exception ex)
            {
                // The exception is rethrown after logging, so a failed toggle still reaches the
                // caller rather than returning a null PostType.
                Log.Instance.Write(ex);
                throw;
            }
        }

        public RenreBex.BO.PostType SaveAndUpdatePostType(RenreBex.BO.PostType objPostType, int userId)
        {
            try
            {
                BLL.PostType lvObjMethod = new BLL.PostType();
                // This layer does not inspect objPostType to tell a new record from an existing
                // one. The object and userId go to SaveAndUpdatePostType, and whatever it returns
                // is passed back.
                return lvObjMethod.SaveAndUpdatePostType(objPostType, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

       

        #endregion

        #region Post ServiceMethods

        public CustomGrid GetAllPost(PageingSorting objPageSort, int userId, string filter, int typeId, int postTypeId)
        {
            try
            {
                BLL.Post Obj = new BLL.Post();
                // typeId and postTypeId are two adjacent int parameters after filter. Swapping
                // them would compile silently, so their order must stay aligned with
                // BLL.Post.GetAllPost.
                return Obj.GetAllPost(objPageSort, userId, filter, typeId, postTypeId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }
        /// <param name="objPost"></param>
        /// <param name="objPosttype"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public RenreBex.BO.CMS.Post SaveandUpdatePost(RenreBex.BO.CMS.Post objPost, RenreBex.BO.PostType objPosttype, int UserID)
        {
            try
            {
                BLL.Post lvObjPost = new BLL.Post();
                // The post and a separate PostType object travel together in one call. Both reach
                // BLL.Post as given, with no null check at this level.
                return lvObjPost.SaveandUpdatePost(objPost, objPosttype, UserID);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }

        public RenreBex.BO.CMS.Post PostIsActiveStatus(int PostId, int userId, bool IsActive)
        {
            try
            {
                BLL.Post objPost = new BLL.Post();
                // Same shape as PostTypeIsActiveStatus but against BLL.Post. The failure path logs
                // without a LogType before rethrowing.
                return objPost.PostIsActiveStatus(PostId, userId, IsActive);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }
    
        public RenreBex.BO.CMS.Post DeletePost(int postID)
        {
            try
            {
                BLL.Post Obj = new BLL.Post();
                // As with DeletePostType, only the ID is forwarded; no user is passed for the
                // delete.
                return Obj.DeletePost(postID);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }
        #endregion

        public RenreBex.BO.PostType[] GetAllPostTypeForDDL()
        {
            try
            {
                BLL.PostType Obj = new BLL.PostType();
                // Parameterless: no paging, user or filter is applied at this layer, so the full
                // array from GetAllPostTypeForDDL is returned.
                return Obj.GetAllPostTypeForDDL();
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

       

        public RenreBex.BO.CMS.Post GetPostByID(int postID,int userId)
        {
            try
            {
                BLL.Post Obj = new BLL.Post();
                // postID precedes userId, both int, matching the order used by GetPostTypeByID
                // above.
                return Obj.GetPostByID(postID,userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }

        public RenreBex.BO.CMS.Post PostSortorder(RenreBex.BO.CustomGrid objSort)
        {
            try
            {
                BLL.Post Obj = new BLL.Post();
                // Here a CustomGrid is the input rather than the result; the whole grid object is
                // the only thing forwarded to PostSortorder, and a Post is returned.
                return Obj.PostSortorder(objSort);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public CustomGrid GetAllWebsites(int websiteId,PageingSorting objPageSort, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.Website Obj = new BLL.DealerPortal.Website();
                // websiteId is passed ahead of the paging object, unlike most grid methods here
                // where paging comes first. Keep that position when editing the call.
                return Obj.GetAllWebsites(websiteId,objPageSort, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website WebsiteIsActiveStatus(int WebsiteId, int userId, bool IsActive)
        {
            try
            {
                BLL.DealerPortal.Website website = new BLL.DealerPortal.Website();
                // Status changes for websites follow the post and post type toggles: id, user,
                // flag, with the one-argument log overload on failure.
                return website.WebsiteIsActiveStatus(WebsiteId, userId, IsActive);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website DeleteWebsite(int WebsiteId)
        {
            try
            {
                BLL.DealerPortal.Website Obj = new BLL.DealerPortal.Website();
                // Only the website ID is forwarded. The deleted or affected Website returned by
                // the business layer goes back to the caller.
                return Obj.DeleteWebsite(WebsiteId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website SaveAndUpdateWebsite(RenreBex.BO.DealerPortal.Website objWebsite, int userid)
        {
            try
            {
                BLL.DealerPortal.Website website = new BLL.DealerPortal.Website();
                // The whole Website object plus the user ID go to SaveAndUpdateWebsite, and
                // failures are logged with LogType.ERROR before rethrowing.
                return website.SaveAndUpdateWebsite(objWebsite, userid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc, LogType.ERROR);
                throw;
            }
        }



        public RenreBex.BO.DealerPortal.Website GetWebsiteDetailsByID(int websiteId)
        {
            // One of three website lookups without try/catch; an exception here propagates without
            // a Log.Instance entry.
            BLL.DealerPortal.Website objdealerweb = new BLL.DealerPortal.Website();
            return objdealerweb.GetWebsiteDetailsByID(websiteId);
        }

        public RenreBex.BO.DealerPortal.Website[] GetAllWebsiteForSettings(int websiteid,int userid)
        {
            // Unwrapped like GetWebsiteDetailsByID. websiteid and userid are both int, so their
            // order must match the business method.
            BLL.DealerPortal.Website objdealerweb= new BLL.DealerPortal.Website();
            return objdealerweb.GetAllWebsiteForSettings(websiteid, userid);
        }

        /// <summary>
        ///  Get all settings of a website by ID
        /// </summary>
        /// <param name="websiteId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetAllSettingByWebsiteId(int websiteId, int groupId)
        {
            // Also unwrapped. groupId is forwarded after websiteId, and the single Website
            // returned is expected to carry that website's settings for the group.
            BLL.DealerPortal.Website dealerweb = new BLL.DealerPortal.Website();
            return dealerweb.GetAllSettingByWebsiteId(websiteId, groupId);
        }

        public RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerSetting(RenreBex.BO.DealerPortal.Website objInfo, int userId)
        {
            try
            {
                BLL.DealerPortal.Website objWebsite = new BLL.DealerPortal.Website();
                // Settings are saved through the same BLL.DealerPortal.Website class that reads
                // them, so read and write share one business entry point.
                return objWebsite.SaveAndUpdateDealerSetting(objInfo, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public CustomGrid GetAllCountryforWebSiteSettings(PageingSorting objPage, int websiteId, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.Website Obj = new BLL.DealerPortal.Website();
                // Paging comes first here, then websiteId, userId and filter, which differs from
                // GetAllWebsites where websiteId leads.
                return Obj.GetAllCountryforWebSiteSettings(objPage, websiteId, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public string UpdateCountryIsActivebyIDandWebsiteID(int countryID, bool IsActive, int WebsiteId, int typeId, int UserID)
        {
            try
            {
                BLL.DealerPortal.Website Obj = new BLL.DealerPortal.Website();
                // Returns a string straight from the business layer rather than an object.
                // IsActive sits between countryID and WebsiteId, and the three trailing ints must
                // stay in the declared order.
                return Obj.UpdateCountryIsActivebyIDandWebsiteID(countryID, IsActive, WebsiteId, typeId, UserID);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

       
        public CustomGrid GetAllDealerPageByTypeID(int typeID, int WebsiteId,PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Dealer CMS calls from here on use BLL.DealerPortal.CMS. typeID is forwarded
                // first, so one method serves every type value the business layer accepts.
                return Obj.GetAllDealerPageByTypeID(typeID, WebsiteId, objPage, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// Save and Update DealerPage and Block
        /// </summary>
        /// <param name="objInfo"></param>
        /// <param name="typeID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerPageandBlock(RenreBex.BO.DealerPortal.Website objInfo, int typeID, int userId)
        {

            try
            {
                BLL.DealerPortal.CMS objCms = new BLL.DealerPortal.CMS();
                // Pages and blocks share this single save method. typeID is the only argument
                // telling them apart, and this layer forwards it without checking it.
                return objCms.SaveAndUpdateDealerPageandBlock(objInfo, typeID, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website DeleteDealerPage(int pageID, int WebsiteId, int userId)
        {
            try
            {
                BLL.DealerPortal.CMS objMethod = new BLL.DealerPortal.CMS();
                // The page ID is scoped by WebsiteId and userId when passed on, unlike the post
                // deletes above that forward only an ID.
                return objMethod.DeleteDealerPage(pageID,WebsiteId,userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website GetDealerPageByID(int pageID, int WebsiteId, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // filter travels with the single-item lookup as well as the grid methods, and is
                // passed through unchanged.
                return Obj.GetDealerPageByID(pageID, WebsiteId, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public CustomGrid GetDealerBlocksByPageID(int pageID, int WebsiteId, PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Blocks are listed per page: pageID and WebsiteId precede the paging object.
                return Obj.GetDealerBlocksByPageID(pageID, WebsiteId, objPage, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public string UpdateDealerPageIsActiveStatusByID(int pageID, int WebsiteId,bool IsActive, int userid)
        {
            try
            {
                BLL.DealerPortal.CMS objCms = new BLL.DealerPortal.CMS();
                // WebsiteId comes second here, while the menu status update further down takes it
                // last. Each call mirrors its own business method, so don't align them by habit.
                return objCms.UpdateDealerPageIsActiveStatusByID(pageID, WebsiteId, IsActive, userid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website GetDealerBlockByID(int blockID, int WebsiteId, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Mirrors GetDealerPageByID with a block ID in place of a page ID; the argument
                // layout is the same.
                return Obj.GetDealerBlockByID(blockID, WebsiteId, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website AddDealerProductsToCMS(RenreBex.BO.DealerPortal.Website objpro, int contentID, string title, int userId)
        {
            try
            {
                BLL.DealerPortal.CMS objCms = new BLL.DealerPortal.CMS();
                // contentID and title are forwarded alongside the product-carrying Website object;
                // the updated Website is returned.
                return objCms.AddDealerProductsToCMS(objpro, contentID, title, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }




        public RenreBex.BO.Product[] GetDealerProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID, int WebsiteId, string filter)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Seven arguments: three strings first, then user, block and website IDs, then
                // filter. The three leading strings are all string, so reordering them would
                // compile silently.
                return Obj.GetDealerProductSearchForCMS(typename, typeValue, searchText, _userId, blockID, WebsiteId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public string UpdateDealerBlockIsActiveStatusbyID(int blockID, int WebsiteId, bool IsActive, int userid)
        {
            try
            {
                BLL.DealerPortal.CMS objCms = new BLL.DealerPortal.CMS();
                // Same layout as the page status update: block ID, then WebsiteId, then the flag
                // and user.
                return objCms.UpdateDealerBlockIsActiveStatusbyID(blockID, WebsiteId, IsActive, userid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website PageAndBlockDealerSortOrder(CustomGrid objSort, int typeID, int WebsiteId)
        {
            try
            {
                BLL.DealerPortal.CMS objCms = new BLL.DealerPortal.CMS();
                // The CustomGrid carries the new order. typeID and WebsiteId go with it, so pages
                // and blocks reuse one sort call.
                return objCms.PageAndBlockDealerSortOrder(objSort, typeID, WebsiteId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.Product[] GetDealerProductsforAdvancedSearchByCategoryId(RenreBex.BO.Product CategoryId, int selectionID, int ProductID, int WebsiteId)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // The CategoryId parameter is a Product object and is forwarded as that object,
                // followed by three int IDs.
                return Obj.GetDealerProductsforAdvancedSearchByCategoryId(CategoryId, selectionID, ProductID, WebsiteId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        private string SerializeCategories(RenreBex.BO.Category[] objcat)
        {
            // Builds repeated sibling elements with no enclosing root. For two categories with IDs
            // 3 and 7 the result is
            // <Category><ID>3</ID></Category><Category><ID>7</ID></Category>.
            StringBuilder builder = new StringBuilder();
            // A null array and an empty array both leave the builder untouched, so either yields
            // an empty string.
            if (objcat != null)
            {
                for (int i = 0; i < objcat.Length; i++)
                {
                    // AppendFormat with no placeholders appends the text as-is. A literal brace
                    // added to these strings would need doubling, or AppendFormat throws
                    // FormatException.
                    builder.AppendFormat("<Category>");
                    // The ID is written through its default string formatting inside the ID
                    // element.
                    builder.AppendFormat("<ID>{0}</ID>", objcat[i].ID);
                    builder.AppendFormat("</Category>");
                }
            }
            return builder.ToString();
        }

        ////Cms
        public RenreBex.BO.DealerPortal.Website DeleteDealerBlock(int blockID, int WebsiteId, int userId)
        {
            try
            {
                BLL.DealerPortal.CMS objCms = new BLL.DealerPortal.CMS();
                // Deleting a block returns a Website, while DeleteDealerMenu returns a string.
                // Each return type comes straight from its business method.
                return objCms.DeleteDealerBlock(blockID, WebsiteId, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public CustomGrid GetDealerMenuByTypeID(int typeID, int parentMenuId, int WebSiteId, PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // parentMenuId narrows the grid to children of one menu, and WebSiteId scopes it
                // to a dealer site; both precede the paging object.
                return Obj.GetDealerMenuByTypeID(typeID, parentMenuId, WebSiteId, objPage, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website GetDealerMenuByID(int menuID, int WebsiteID, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Single menu lookup with the same trailing userId and filter as the page and
                // block lookups.
                return Obj.GetDealerMenuByID(menuID, WebsiteID, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Get A parent menu
        /// </summary>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website GetAlldealerParentMenus(int websiteId)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Only the website ID is needed. The parent menus come back inside one Website
                // object rather than as an array.
                return Obj.GetAlldealerParentMenus(websiteId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Save And Update a menu
        /// </summary>
        /// <param name="ObjCMSMenu"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public RenreBex.BO.DealerPortal.Website SaveAndUpdateDealerMenuItems(RenreBex.BO.DealerPortal.Website ObjCMSMenu, int UserId)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Insert and update share this entry point. The Website object holds the menu data
                // and is forwarded without inspection.
                return Obj.SaveAndUpdateDealerMenuItems(ObjCMSMenu, UserId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Update Dealer Menu IsActiveStatus By ID
        /// </summary>
        /// <param name="menuID"></param>
        /// <param name="IsActive"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public string UpdateDealerMenuIsActiveStatusByID(int menuID, bool IsActive, int userid,int WebsiteId)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // WebsiteId is the last argument here, after userid, whereas the page and block
                // status updates take it second.
                return Obj.UpdateDealerMenuIsActiveStatusByID(menuID, IsActive, userid, WebsiteId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }


        /// <summary>
        /// This method is used to Delete
        /// Delete Dealer Menu Items
        /// </summary>
        /// <param name="menuID"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string DeleteDealerMenu(int menuID, int userId, int WebsiteId)
        {
            try
            {
                BLL.DealerPortal.CMS Obj = new BLL.DealerPortal.CMS();
                // Returns a string from the business layer. WebsiteId again trails userId,
                // matching the menu status update above.
                return Obj.DeleteDealerMenu(menuID, userId, WebsiteId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

       

        #region Allowed/Restricted
        public CustomGrid SearchDealerRestrictedandAllowdCustomerandCompany(int websiteId, string searchName, int type, int _userId, string filter)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // Allowed/restricted handling goes through BLL.DealerPortal.Product. websiteId
                // leads, and type selects what is searched.
                return Obj.SearchDealerRestrictedandAllowdCustomerandCompany(websiteId, searchName, type, _userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public CustomGrid GetAllowedAndRestrictedDealerItems(int websiteId, int typeID, PageingSorting objsort, int userId, int customerid, int custGrpId, int companyId, string filter)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // Three scoping IDs follow the user: customerid, custGrpId and companyId. All are
                // int, so their order must match the business method exactly.
                return Obj.GetAllowedAndRestrictedDealerItems(websiteId, typeID, objsort, userId, customerid, custGrpId, companyId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Change Restricted button Check
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="IsAllowed"></param>
        /// <param name="IsRestricted"></param>
        public string AllowedDealerRestrictedbtmCheck(int websiteid, int typeId, int IsAllowed, int IsRestricted, int userId, int customerid, int custGrpId, int companyId)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // IsAllowed and IsRestricted are int, not bool, and are forwarded unchanged; any
                // value range is decided by the business layer.
                return Obj.AllowedDealerRestrictedbtmCheck(websiteid, typeId, IsAllowed, IsRestricted, userId, customerid, custGrpId, companyId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// This method is used to GetProductSearchForRestricted
        /// </summary>
        /// <param name="typename"></param>
        /// <param name="typeValue"></param>
        /// <param name="searchText"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>
        public RenreBex.BO.Product[] GetDealerProductSearchForRestricted(int websiteId, string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // The dealer variant takes websiteId first; GetProductSearchForRestrictedDealer
                // below has the same search inputs without a website ID.
                return Obj.GetDealerProductSearchForRestricted(websiteId, typename, typeValue, searchText, _userId, customerid, custGrpId, companyId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public int AddDealerAllowedAndRestrictedRules(RenreBex.BO.AllowedAndRestrictedRules.ProductRules objProductRules, RenreBex.BO.AllowedAndRestrictedRules.CategoryRules objCategoryRules, RenreBex.BO.AllowedAndRestrictedRules.SupplierRules objSupplierRules, RenreBex.BO.AllowedAndRestrictedRules.LocationRules objLocationRules, RenreBex.BO.AllowedAndRestrictedRules.AssembliesRules objAssemblyRules, int userId, int websiteId)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // Five rule objects, one per rule kind, are sent in a single call with userId and
                // websiteId last. The int result is returned as-is.
                return Obj.AddDealerAllowedAndRestrictedRules(objProductRules, objCategoryRules, objSupplierRules, objLocationRules, objAssemblyRules, userId, websiteId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// This method is used to Supplier and Location Search For Restricted
        /// </summary>
        /// <param name="searchName"></param>
        /// <param name="typeid"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>
        public CustomGrid DealerSuplierLocationSearchForRestricted(int websiteId, string searchName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // Supplier and location search share this call; typeid selects between them, and
                // the customer, group and company IDs are forwarded as received.
                return Obj.DealerSuplierLocationSearchForRestricted(websiteId, searchName, typeid, _userId, customerid, custGrpId, companyId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        /// <summary>
        /// This method is used to DeleteAll Restricted Items
        /// </summary>
        /// <param name="typeId"></param>
        /// <param name="Resid"></param>
        /// <returns></returns>
        public CustomGrid DeleteDealerAllRestrictedItems(int typeId, int Resid, int customerid, int custGrpId, int companyId, int websiteid)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // Here websiteid is the final argument, after the three scoping IDs, unlike the
                // other restricted methods where it leads.
                return Obj.DeleteDealerAllRestrictedItems(typeId, Resid, customerid, custGrpId, companyId, websiteid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.Product[] GetProductSearchForRestrictedDealer(string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            try
            {
                BLL.DealerPortal.Product Obj = new BLL.DealerPortal.Product();
                // No website ID is passed, so this search is not scoped to a dealer site at this
                // layer.
                return Obj.GetProductSearchForRestrictedDealer(typename, typeValue, searchText, _userId, customerid, custGrpId, companyId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        #endregion  //Allowed/Restricted

        #region
        /// <summary>
        /// This method is used to Get Dealer All Rules By TypeId
        /// </summary>
        /// <param name="websiteid"></param>
        /// <param name="ruleTypeID"></param>
        /// <param name="objPage"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public CustomGrid GetManageDealerCatalogPriceRules(int websiteid,int ruleTypeID, PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // Dealer promotion rules go through BLL.DealerPortal.Promotions; websiteid and
                // ruleTypeID precede the paging object.
                return Obj.GetManageDealerCatalogPriceRules(websiteid,ruleTypeID, objPage, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public CustomGrid GetManageDealerShoppingPriceRules(int websiteid, int ruleTypeID, PageingSorting objPage, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // Same argument layout as the catalog price rule grid, but forwarded to the
                // shopping price rule method.
                return Obj.GetManageDealerShoppingPriceRules(websiteid, ruleTypeID, objPage, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public string UpdateIsactiveStatusByDealerRuleIDandTypeID(int websiteid, int ruleId, int ruleTypeId, bool isActive, int userid)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // Rule status is keyed by both rule ID and rule type ID, so a rule ID is only
                // meaningful together with its type.
                return Obj.UpdateIsactiveStatusByDealerRuleIDandTypeID(websiteid, ruleId, ruleTypeId, isActive, userid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website DeleteDealerRuleByIDandTypeID(int websiteId, int ruleId, int ruleTypeId, int userid)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // Delete takes the same rule ID and type pair as the status toggle, plus the site
                // and user.
                return Obj.DeleteDealerRuleByIDandTypeID(websiteId, ruleId, ruleTypeId, userid);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website GetDealerSalesRulesDetailsbyIDandRuleTypeId(int websiteId, int ruleId, int ruleTypeId, int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // Details are fetched by the rule ID and type pair, with filter passed through as
                // in the other lookups.
                return Obj.GetDealerSalesRulesDetailsbyIDandRuleTypeId(websiteId, ruleId, ruleTypeId, userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public RenreBex.BO.DealerPortal.Website SaveAndUpdatedealerSalesRulePromotions(int ruleTypeId, RenreBex.BO.DealerPortal.Website ruleInfo, Groups[] Groups, int userId)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // The parameter is named Groups, the same as its type. In this call the name
                // refers to the parameter array, which is forwarded with the rule info.
                return Obj.SaveAndUpdatedealerSalesRulePromotions(ruleTypeId, ruleInfo, Groups, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }


        public ConditionType[] GetConditionByDealerPromotionCondition(int promotionId, int ruleTypeId)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // Only two arguments: unlike the neighbouring promotion methods, no website, user
                // or filter is passed.
                return Obj.GetConditionByDealerPromotionCondition(promotionId, ruleTypeId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public Condition GetEditConditionByDealerPromotionCondition(int websiteId, int ruleId, int ruleTypeId, int conditionId, int userId, string Filter)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // conditionId identifies one condition within the rule given by ruleId and
                // ruleTypeId; all five ints are positional.
                return Obj.GetEditConditionByDealerPromotionCondition(websiteId, ruleId, ruleTypeId, conditionId, userId, Filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }

        public Condition SaveandupdateDealerPromotionConditionbyID(int websiteId, Condition objCond, int ruleId, int userId)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // The Condition object is forwarded with the rule ID, and the returned Condition
                // replaces nothing here; it is handed back to the caller.
                return Obj.SaveandupdateDealerPromotionConditionbyID(websiteId, objCond, ruleId, userId);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }
        public Groups[] GetDealerCustomerGroupDetails(int userId, string filter)
        {
            try
            {
                BLL.DealerPortal.Promotions Obj = new BLL.DealerPortal.Promotions();
                // Customer groups are requested by user and filter alone, with no website ID, even
                // though they feed the dealer sales rule save above.
                return Obj.GetDealerCustomerGroupDetails(userId, filter);
            }
            catch (Exception exc)
            {
                Log.Instance.Write(exc);
                throw;
            }
        }
        #endregion
    }    
}    
