/*
 * Sends dealer-portal content operations (pages, blocks, product links, menus, forms and email
 * templates) to the database by filling a parameter Hashtable and handing it, with a fixed command
 * name from the constants below, to DBManager.ExecuteQuery. Every public method takes the same
 * three steps: open a new DBManager in a using block, fill a fresh Hashtable with "@"-prefixed
 * keys, and return ExecuteQuery's result before the manager is disposed. Methods that return
 * string pass that result through Utility.ToString. No method depends on another having run first,
 * and the only shared state is the two instance fields that every call overwrites.
 */
using System;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DL;
using System.Collections;

namespace RenreBex.DAL.DealerPortal
{
    /// <summary>
    /// Keeps no state between calls that affects results, because each method reassigns both fields
    /// before it uses them, so one instance can serve any sequence of calls.
    /// </summary>
    public class CMS
    {
        /// <summary>
        /// Set by the using statement in every method and disposed when that block ends, so between
        /// calls it holds an already disposed manager (or null before the first call) and must not
        /// be used there.
        /// </summary>
        private DBManager objManager;
        Hashtable objectTable;

        /// <summary>
        /// Command names handed to ExecuteQuery. Each of these and the constants that follow
        /// carries the "dealer." prefix and is used by exactly one method below, so renaming a
        /// command means changing only its constant.
        /// </summary>
        private const string GETALLDEALERPAGEBYTYPEID = "dealer.GetAllDealerPageByTypeID";
        private const string SAVEANDUPDATEDEALERPAGEANDBLOCK = "dealer.SaveAndUpdateDealerPageandBlock";
        private const string DELETEDEALERPAGE = "dealer.DeleteDealerPage";
        private const string GETDEALERPAGEBYID = "dealer.GetDealerPageById";
        private const string GETDEALERBLOCKSBYPAGEID = "dealer.GetDealerBlocksByPageID";
        private const string UPDATEDEALERPAGEISACTIVEBYID = "dealer.UpdateDealerPageIsActiveStatusbyID";
        private const string GETDEALERBLOCKBYID = "dealer.GetDealerBlockByID";
        private const string ADDDEALERPRODUCTSTOCMS = "dealer.AddDealerProductsToCMS";
        private const string GETDEALERPRODUCTSEARCHFORCMS = "dealer.GetDealerProductSearchForCMS";
        private const string UPDATEDEALERBLOCKISACTIVESTATUSBYID = "dealer.UpdateDealerBlockIsActiveStatusbyID";
        private const string PAGEANDBLOCKDEALERSORTORDER = "dealer.PageAndBlockDealerSortOrder";
        private const string GETDEALERPRODUCTSFORADVANCEDSEARCHBYCATEGORYID = "dealer.GetDealerProductsforAdvancedSearchByCategoryId";
        private const string DELETEDEALERBLOCK = "dealer.DeleteDealerBlock";

        private const string GETDEALERMENUBYTYPEID = "dealer.GetDealerMenuByTypeID";
        private const string GETDEALERMENUBYID = "dealer.GetDealerMenuByID";
        private const string GETALLDEALERPARENTMENUS = "dealer.GetAlldealerParentMenus";
        private const string SAVEANDUPDATEDEALERMENUITEMS = "dealer.SaveAndUpdateDealerMenuItems";
        private const string UPDATEDEALERMENUISACTIVESTATUSBYID = "dealer.UpdateDealerMenuIsActiveStatusbyID";
        private const string DELETEDEALERMENU = "dealer.DeleteDealerMenu";

        private const string SAVEANDUPDATEDEALERFORM = "dealer.SaveAndUpdateDealerForm";
        private const string GETALLDEALERFORM = "dealer.GetAllDealerForm";
        private const string UPDATEDEALERFORMISACTIVESTATUSBYID = "dealer.UpdateDealerFormIsActiveStatusByID";
        private const string DELETEDEALERFORM = "dealer.DeleteDealerForm";
        private const string GETDEALERFORMBYID = "dealer.GetDealerFormByID";

        //////Dealer EmailTemplate
        private const string GETALLDEALEREMAILTEMPLATE = "dealer.GetAllDealerEmailTemplate";
        private const string SAVEANDUPDATEDEALEREMAILTEMPLATE = "dealer.SaveAndUpdateDealerEmailTemplate";
        private const string GETDEALEREMAILTEMPLATEBYID = "dealer.GetDealerEmailTemplateByID";
        private const string UPDATEDEALEREMAILTEMPLATEISACTIVESTATUSBYID = "dealer.UpdateDealerEmailTemplateIsActiveStatusbyID";
        private const string DELETEDEALEREMAILTEMPLATE = "dealer.DeleteDealerEmailTemplate";


        public DataSet GetAllDealerPageByTypeID(int typeID, int WebsiteId, PageingSorting objPageSort, int userId, string filter)
        {
            // Dispose runs only after ExecuteQuery has returned its DataSet. If ExecuteQuery
            // throws, the using block still disposes the manager and the exception reaches the
            // caller.
            using (objManager = new DBManager())
            {
                // Hashtable does not keep insertion order, so the order of the Add calls below
                // carries no meaning, and only the key strings matter.
                objectTable = new Hashtable();
                objectTable.Add("@typeID", typeID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLDEALERPAGEBYTYPEID, objectTable);
            }
        }

        public DataSet SaveAndUpdateDealerPageandBlock(string objCMSInfo, int typeID, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@CmsInfo", objCMSInfo);
                objectTable.Add("@TypeId", typeID);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEDEALERPAGEANDBLOCK, objectTable);
            }
        }
        /// <summary>
        /// Deletes by pageID scoped to WebsiteId and returns the DataSet from ExecuteQuery, unlike
        /// the menu and form deletes, which return a string.
        /// </summary>
        public DataSet DeleteDealerPage(int pageID, int WebsiteId, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEDEALERPAGE, objectTable);
            }
        }

        public DataSet GetDealerPageByID(int pageID, int WebsiteId, int userId, string filter)
        {

            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@WebsiteID", WebsiteId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALERPAGEBYID, objectTable);
            }
        }
        public DataSet GetDealerBlocksByPageID(int pageID, int WebsiteId, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALERBLOCKSBYPAGEID, objectTable);
            }
        }


        /// <summary>
        /// Returns Utility.ToString of the DataSet rather than the DataSet itself, so callers
        /// receive a string. The argument order is pageID, WebsiteId, IsActive, userid, which the
        /// menu version does not share.
        /// </summary>
        public string UpdateDealerPageIsActiveStatusByID(int pageID, int WebsiteId, bool IsActive, int userid)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEDEALERPAGEISACTIVEBYID, objectTable));
            }
        }
        public DataSet GetDealerBlockByID(int blockID, int WebsiteId, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@BlockID", blockID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALERBLOCKBYID, objectTable);
            }
        }

        public DataSet AddDealerProductsToCMS(string objProxml, int contentID, string title, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@ContentID", contentID);
                objectTable.Add("@Title", title);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(ADDDEALERPRODUCTSTOCMS, objectTable);
            }
        }

        public DataSet GetDealerProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID, int WebsiteId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@blockId", blockID);
                objectTable.Add("@filter", filter);

                return objManager.ExecuteQuery(GETDEALERPRODUCTSEARCHFORCMS, objectTable);
            }
        }
        public string UpdateDealerBlockIsActiveStatusbyID(int blockID, int WebsiteId, bool IsActive, int userid)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@BlockID", blockID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEDEALERBLOCKISACTIVESTATUSBYID, objectTable));
            }
        }
        public DataSet PageAndBlockDealerSortOrder(string sortOrderxml, int typeID, int WebsiteId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@SortID", sortOrderxml);
                objectTable.Add("@typeID", typeID);
                objectTable.Add("@WebsiteId", WebsiteId);
                return objManager.ExecuteQuery(PAGEANDBLOCKDEALERSORTORDER, objectTable);
            }
        }
        /// <summary>
        /// CategoryId arrives as a string while selectionID and ProductID are ints. All four values
        /// pass through unchanged, and no paging is applied.
        /// </summary>
        public DataSet GetDealerProductsforAdvancedSearchByCategoryId(string CategoryId, int selectionID, int ProductID, int WebsiteId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@categoryId", CategoryId);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@selectionID", selectionID);
                objectTable.Add("@productID", ProductID);
                return objManager.ExecuteQuery(GETDEALERPRODUCTSFORADVANCEDSEARCHBYCATEGORYID, objectTable);
            }
        }
        /// <summary>
        /// Returns the raw DataSet, matching DeleteDealerPage rather than DeleteDealerMenu.
        /// </summary>
        public DataSet DeleteDealerBlock(int blockID, int WebsiteId, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@BlockID", blockID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEDEALERBLOCK, objectTable);
            }
        }
        public DataSet GetDealerMenuByTypeID(int typeID, int parentMenuId, int WebSiteId, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@TypeID", typeID);
                objectTable.Add("@ParentMenuID", parentMenuId);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@WebsiteID", WebSiteId);
                return objManager.ExecuteQuery(GETDEALERMENUBYTYPEID, objectTable);
            }
        }


        public DataSet GetDealerMenuByID(int menuID, int WebsiteID, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuID", menuID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@WebsiteID", WebsiteID);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALERMENUBYID, objectTable);
            }
        }
        public DataSet GetAlldealerParentMenus(int websiteId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteID", websiteId);
                return objManager.ExecuteQuery(GETALLDEALERPARENTMENUS, objectTable);
            }
        }
        public DataSet SaveAndUpdateDealerMenuItems(string objCmsMenu, int UserId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuInfo", objCmsMenu);
                objectTable.Add("@userId", UserId);
                return objManager.ExecuteQuery(SAVEANDUPDATEDEALERMENUITEMS, objectTable);
            }
        }
        /// <summary>
        /// The argument order here is menuID, IsActive, userid, WebsiteId, while the page and block
        /// versions put WebsiteId second. Swapped int arguments still compile, so check call sites
        /// when changing this signature.
        /// </summary>
        public string UpdateDealerMenuIsActiveStatusByID(int menuID, bool IsActive, int userid, int WebsiteId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuID", menuID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@userId", userid);
                objectTable.Add("@WebsiteId", WebsiteId);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEDEALERMENUISACTIVESTATUSBYID, objectTable));
            }
        }
        /// <summary>
        /// Unlike DeleteDealerPage and DeleteDealerBlock, this returns Utility.ToString of the
        /// result instead of the DataSet.
        /// </summary>
        public string DeleteDealerMenu(int menuID, int userId, int WebsiteId)
        {

            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuID", menuID);
                objectTable.Add("@userId", userId);
                objectTable.Add("@WebsiteId", WebsiteId);
                return Utility.ToString(objManager.ExecuteQuery(DELETEDEALERMENU, objectTable));
            }
        }


        public DataSet SaveAndUpdateDealerForm(string objCMSForm, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteDetails", objCMSForm);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEDEALERFORM, objectTable);
            }
        }
        /// <summary>
        /// A paged list like the page and email-template lists, but PageingSorting comes first in
        /// the signature and websiteId comes before userId.
        /// </summary>
        public DataSet GetAllDealerForm(PageingSorting objPage, int websiteId, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPage.Index);
                objectTable.Add("@RecordPerPage", objPage.RecordPerPage);
                objectTable.Add("@OrderByCol", objPage.OrderBy);
                objectTable.Add("@IsAsc", objPage.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@WebsiteID", websiteId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLDEALERFORM, objectTable);
            }
        }
        /// <summary>
        /// For forms, websiteID is the first argument, ahead of formID, which reverses the page
        /// methods where the item id leads. For example, UpdateDealerFormIsActiveStatusByID(5, 12,
        /// true, 7) targets form 12 on website 5 for user 7.
        /// </summary>
        public string UpdateDealerFormIsActiveStatusByID(int websiteID, int formID, bool IsActive, int userid)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteID", websiteID);
                objectTable.Add("@FormID", formID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEDEALERFORMISACTIVESTATUSBYID, objectTable));
            }
        }
        /// <summary>
        /// Returns a string like DeleteDealerMenu and keeps the websiteID-first order of the other
        /// form methods.
        /// </summary>
        public string DeleteDealerForm(int websiteID, int formID, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteID", websiteID);
                objectTable.Add("@FormID", formID);
                objectTable.Add("@UserId", userId);
                return Utility.ToString(objManager.ExecuteQuery(DELETEDEALERFORM, objectTable));
            }
        }
        public DataSet GetDealerFormByID(int websiteID, int formID, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteID", websiteID);
                objectTable.Add("@FormID", formID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALERFORMBYID, objectTable);
            }
        }


        /// <summary>
        /// websiteid is the last argument here, after filter, unlike GetAllDealerPageByTypeID where
        /// WebsiteId is second.
        /// </summary>
        public DataSet GetAllDealerEmailTemplate(PageingSorting objPageSort, int userId, string filter, int websiteid)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@WebsiteId", websiteid);
                return objManager.ExecuteQuery(GETALLDEALEREMAILTEMPLATE, objectTable);
            }
        }
        public DataSet SaveAndUpdateDealerEmailTemplate(string objCMSInfo, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@CmsInfo", objCMSInfo);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEDEALEREMAILTEMPLATE, objectTable);
            }
        }
        public DataSet GetDealerEmailTemplateByID(int templateID, int WebsiteId, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@TemplateID", templateID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDEALEREMAILTEMPLATEBYID, objectTable);
            }
        }
        /// <summary>
        /// Returns a string through Utility.ToString and keeps the page status update's argument
        /// order: id, WebsiteId, IsActive, userid.
        /// </summary>
        public string UpdateDealerEmailTemplateIsActiveStatusbyID(int templateID, int WebsiteId, bool IsActive, int userid)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@TemplateID", templateID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEDEALEREMAILTEMPLATEISACTIVESTATUSBYID, objectTable));
            }
        }
        /// <summary>
        /// Returns the raw DataSet like the page and block deletes, not a string like the menu and
        /// form deletes.
        /// </summary>
        public DataSet DeleteDealerEmailTemplate(int templateID, int WebsiteId, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@TemplateID", templateID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEDEALEREMAILTEMPLATE, objectTable);
            }
        }
    }
}
