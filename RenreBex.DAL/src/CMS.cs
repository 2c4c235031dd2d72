/*
 * Wraps the content-management database calls for pages, blocks, menus, forms, email templates and
 * sliders in one class of data-access methods. Each method opens a new DBManager for
 * Application.RenreBex in a using block and fills a new Hashtable whose keys are parameter names.
 * It sends that table with one of the command-name constants to ExecuteQuery and returns the
 * DataSet; the IsActive updates first pass it through Utility.ToString. GetAllParentMenus sends no
 * table, and GetEmailTemplatesIsActive sends an empty one. The two fields are the only shared
 * state, overwritten by each call, and no method relies on another having run first.
 */
#region Using Inbuilt NameSpace
using System;
using System.Collections;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DL;
#endregion
namespace RenreBex.DAL
{
    /// <summary>
    /// Implements IDisposable so a caller can clear the fields, although each method already
    /// disposes its own manager when its using block ends.
    /// </summary>
    public class CMS : IDisposable
    {
        #region Variables
        /// <summary>
        /// Reassigned to a new DBManager by every method other than Dispose; after a method
        /// returns, the field still refers to that call's manager, which the using block has
        /// already disposed.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Parameter table for the call in progress; each method that builds parameters assigns a
        /// new Hashtable first, so Hashtable.Add never meets a key left from an earlier call, which
        /// would throw ArgumentException.
        /// </summary>
        Hashtable objectTable;
        #endregion

        #region Constants

        // For Page
        private const string GETALLPAGEBYTYPEID = "eseller.GetAllPageByTypeID";
        /// <summary>
        /// Each constant is a schema-qualified command name that the methods pass to ExecuteQuery
        /// unchanged, so editing one changes which database command that method runs.
        /// </summary>
        private const string SAVEANDUPDATEPAGEANDBLOCK = "eseller.SaveAndUpdatePageandBlock";
        private const string GETPAGEBYID = "eseller.GetPageByID";
        private const string GETBLOCKSBYPAGEID = "eseller.GetBlocksByPageID";
        private const string SAVEANDUPDATEBLOCK = "eseller.SaveAndUpdateBlock";
        private const string GETBLOCKBYID = "eseller.GetBlockByID";
        private const string DELETEPAGE = "eseller.DeletePage";
        private const string UPDATEPAGEISACTIVESTATUSBYID = "eseller.UpdatePageIsActiveStatusbyID";
        private const string DELETEBLOCK = "eseller.DeleteBlock";
        private const string UPDATEBLOCKISACTIVESTATUSBYID = "eseller.UpdateBlockIsActiveStatusbyID";
        /// <summary>
        /// Used by PageAndBlockSortOrder, which sends a sort-order xml string rather than single
        /// ids.
        /// </summary>
        private const string PAGEANDBLOCKSORTORDER = "eseller.PageAndBlockSortOrder"; 
        private const string GETMENUBYTYPEID = "eseller.GetMenuByTypeID";
        /// <summary>
        /// Used by GetProductSearchForCMS, the only search here that takes free text.
        /// </summary>
        private const string GETPRODUCTSEARCHFORCMS = "eseller.GetProductSearchForCMS";
        /// <summary>
        /// Used by AddProductsToCMS to attach product details to a block.
        /// </summary>
        private const string ADDPRODUCTSTOCMS = "eseller.AddProductsToCMS";

        // For Menu
        private const string GETALLPARENTMENUS = "eseller.GetAllParentMenus";
        private const string GETMENUBYID = "eseller.GetMenuByID";
        private const string DELETEMENU = "eseller.DeleteMenu";
        private const string UPDATEMENUISACTIVESTATUSBYID = "eseller.UpdateMenuIsActiveStatusbyID";
        private const string SAVEANDUPDATEMENUITEMS = "eseller.SaveAndUpdateMenuItems";
        /// <summary>
        /// The form commands are listed under the menu heading but serve the form methods further
        /// down.
        /// </summary>
        private const string SAVEANDUPDATEFORM = "eseller.SaveAndUpdateForm";
        private const string GETALLFORM = "eseller.GetAllForm";
        private const string UPDATEFORMISACTIVESTATUSBYID = "eseller.UpdateFormIsActiveStatusbyID";
        private const string DELETEFORM = "eseller.DeleteForm";
        private const string GETFORMBYID = "eseller.GetFormByID";

        //Email Template

        private const string GETALLEMAILTEMPLATE = "eseller.GetAllEmailTemplate";
        private const string SAVEANDUPDATEEMAILTEMPLATE = "eseller.SaveAndUpdateEmailTemplate";
        private const string GETEMAILTEMPLATEBYID = "eseller.GetEmailTemplateByID";
        private const string UPDATEEMAILTEMPLATEISACTIVESTATUSBYID = "eseller.UpdateEmailTemplateIsActiveStatusbyID";
        private const string DELETEEMAILTEMPLATE = "eseller.DeleteEmailTemplate";

        //Slider
        private const string GETALLSLIDER = "eseller.GetAllSlider";
        private const string SAVEANDUPDATESLIDER = "eseller.SaveAndUpdateSlider";
        private const string GETSLIDERBYID = "eseller.GetSliderByID";
        private const string UPDATESLIDERISACTIVESTATUSBYID = "eseller.UpdateSliderIsActiveStatusbyID";
        private const string DELETESLIDER = "eseller.DeleteSlider";
        private const string SLIDERSORTORDER = "eseller.SliderSortorder";

        //Configuration
        private const string GETEMAILTEMPLATEISACTIVE = "core.GetEmailTemplatesIsActive";
        /// <summary>
        /// Used by MenuSortorder; the constant above it is the only command in this class with the
        /// core prefix instead of eseller.
        /// </summary>
        private const string MENUSORTORDER = "eseller.MenuSortorder";
        #endregion

        #region Functions
        /// <summary>
        ///  Getting All CMS pages
        /// </summary>
        public DataSet GetAllPageByTypeID(int typeID, PageingSorting objPageSort, int userId, string filter)
        {
            // Declared outside the using block so the result can still be returned after the
            // manager is disposed at the block's end.
            DataSet ds;
            // If objPageSort is null, the first property read below throws NullReferenceException
            // after the manager is created; the using block still disposes it.
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                // Worked example: typeID 3 with Index 1 and RecordPerPage 10 gives seven entries,
                // @typeID=3, @PageIndex=1, @RecordPerPage=10, then @OrderByCol, @IsAsc, @UserID
                // and @Filter holding the values passed in.
                objectTable.Add("@typeID", typeID);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                // A null filter is stored as-is, since Hashtable accepts null values; what that
                // means for the query is left to ExecuteQuery.
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETALLPAGEBYTYPEID, objectTable);
            }
            // A DataSet is a disconnected in-memory container, so its tables stay readable after
            // the manager has been disposed.
            return ds;
        }

        /// <summary>
        /// Save and Update page and block
        /// </summary>
        public DataSet SaveAndUpdatePageAndBlock(string objCMSInfo, int typeID, int userId)
        {
            // objCMSInfo is one string carrying the whole record; it is neither parsed nor checked
            // here, so its format is whatever the save command expects.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@CmsInfo", objCMSInfo);
                // Key casing differs between methods (@TypeId here, @typeID in
                // GetAllPageByTypeID), so when adding a call to an existing command, copy the key
                // from the method that already uses it.
                objectTable.Add("@TypeId", typeID);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(SAVEANDUPDATEPAGEANDBLOCK, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Get page by id
        /// </summary>
        public DataSet GetPageByID(int pageID, int userId, string filter)
        {
            // Single-record lookups like this one send id, user and filter only, with no paging
            // keys.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETPAGEBYID, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Get blocks by pageid
        /// </summary>
        public DataSet GetBlocksByPageID(int pageID, PageingSorting objPageSort, int userId, string filter)
        {
            // Same paging keys as GetAllPageByTypeID, with @PageID in place of @typeID, so the
            // paging object applies to the blocks returned for that page.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETBLOCKSBYPAGEID, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Get block by id
        /// </summary>
        public DataSet GetBlockByID(int blockID, int userId, string filter)
        {
            // Lookup by block id, keyed @BlockID, with the same user and filter keys as
            // GetPageByID.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@BlockID", blockID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETBLOCKBYID, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Delete page by id
        /// </summary>
        public DataSet DeletePage(int pageID, int userId)
        {
            // Returns the command's DataSet rather than a row count, so callers read any outcome
            // from its tables.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(DELETEPAGE, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Update IsActive Status by id
        /// </summary>
        public string UpdatePageIsActiveStatusByID(int pageID, bool IsActive, int userid)
        {
            // Unlike the delete methods, the IsActive updates return a string: the DataSet from
            // ExecuteQuery goes through Utility.ToString inside the using block.
            string result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageID", pageID);
                // The bool is stored boxed as given; no conversion to a number happens here.
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                result = Utility.ToString(objManager.ExecuteQuery(UPDATEPAGEISACTIVESTATUSBYID, objectTable));
            }
            return result;
        }

        /// <summary>
        /// Delete block by id
        /// </summary>
        public DataSet DeleteBlock(int blockID, int userId)
        {
            // Same shape as DeletePage, keyed @BlockID instead of @PageID.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@BlockID", blockID);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(DELETEBLOCK, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Update IsActive Status by id
        /// </summary>
        public string UpdateBlockIsActiveStatusByID(int blockID, bool IsActive, int userid)
        {
            // Same shape as UpdatePageIsActiveStatusByID, keyed @BlockID; the string result again
            // comes from Utility.ToString.
            string result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@BlockID", blockID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                result = Utility.ToString(objManager.ExecuteQuery(UPDATEBLOCKISACTIVESTATUSBYID, objectTable));
            }
            return result;
        }

        public DataSet PageAndBlockSortOrder(string sortOrderxml, int typeID)
        {
            DataSet result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@SortID", sortOrderxml);
                objectTable.Add("@typeID", typeID);
                result = objManager.ExecuteQuery(PAGEANDBLOCKSORTORDER, objectTable);
            }
            return result;
        }

        /// <summary>
        /// Getting All Menus
        /// </summary>
        public DataSet GetMenuByTypeID(int typeID, int parentMenuId, PageingSorting objPageSort, int userId, string filter)
        {
            // Adds @ParentMenuID to the paging set, giving eight entries; for typeID 2 and
            // parentMenuId 5 the table holds @TypeID=2 and @ParentMenuID=5 alongside the six
            // paging, user and filter keys.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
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
                ds = objManager.ExecuteQuery(GETMENUBYTYPEID, objectTable);
            }
            return ds;
        }
        public DataSet GetProductSearchForCMS(string typename, string typeValue, string searchText, int _userId, int blockID, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@blockId", blockID);
                objectTable.Add("@filter", filter);
                ds = objManager.ExecuteQuery(GETPRODUCTSEARCHFORCMS, objectTable);
            }
            return ds;
        }
        /// <summary>
        /// Insert Prodct Details in Block
        /// </summary>
        /// <param name="objProxml">Product details xml</param>
        /// <param name="contentID">Content ID</param>
        /// <param name="title">Title</param>
        /// <param name="userId">User ID</param>
        public DataSet AddProductsToCMS(string objProxml, int contentID, string title, int userId)
        {
            // objProxml carries the product details as a single xml string under @ProductDetails,
            // with contentID and title naming the target and userId the acting user.
            DataSet objDset;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@ContentID", contentID);
                objectTable.Add("@Title", title);
                objectTable.Add("@userId", userId);
                objDset = objManager.ExecuteQuery(ADDPRODUCTSTOCMS, objectTable);
            }
            return objDset;
        }

        /// <summary>
        /// Getting All parent Menus
        /// </summary>
        public DataSet GetAllParentMenus()
        {
            // The only method that calls the ExecuteQuery overload without a parameter table; it
            // leaves objectTable as the previous call left it.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                ds = objManager.ExecuteQuery(GETALLPARENTMENUS);
            }
            return ds;
        }

        /// <summary>
        /// Getting Menu By ID
        /// </summary>
        public DataSet GetMenuByID(int menuID, int userId, string filter)
        {
            // Menu lookup by id, with the same user and filter keys as the other single-record
            // lookups.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuID", menuID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETMENUBYID, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Delete Menu By ID
        /// </summary>
        public DataSet DeleteMenu(int menuID, int userId)
        {
            // Returns the delete command's DataSet unchanged, like the other delete methods.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuID", menuID);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(DELETEMENU, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Update Menu IsActive Status By ID
        /// </summary>
        public string UpdateMenuIsActiveStatusByID(int menuID, bool IsActive, int userid)
        {
            // Same shape as the other IsActive updates, keyed @MenuID.
            string result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuID", menuID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                result = Utility.ToString(objManager.ExecuteQuery(UPDATEMENUISACTIVESTATUSBYID, objectTable));
            }
            return result;
        }


        /// <summary>
        /// Dispose object
        /// </summary>
        public void Dispose()
        {
            // Calls Dispose on whatever manager the field still references, which after any method
            // is the one its using block already handled, then clears it; if no method has run, or
            // Dispose ran before, the field is null and the block is skipped.
            if (objManager != null)
            {
                objManager.Dispose();
                objManager = null;
            }
            // Hashtable holds no unmanaged resource, so clearing the reference is all that is done
            // for it.
            if (objectTable != null)
            {
                objectTable = null;
            }
        }
        /// <summary>
        /// Save and Update MenuItems
        /// </summary>
        public DataSet SaveAndUpdateMenuItems(string objMenu, int userId)
        {
            // The menu record goes in as one string under @MenuInfo; the user key is the lowercase
            // @userId.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@MenuInfo", objMenu);
                objectTable.Add("@userId", userId);
                ds = objManager.ExecuteQuery(SAVEANDUPDATEMENUITEMS, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Save and Update Form
        /// </summary>
        public DataSet SaveAndUpdateForm(string objCMSInfo, int userId)
        {
            // Uses the same @CmsInfo key as the page, email template and slider saves, but sends
            // no type id.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@CmsInfo", objCMSInfo);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(SAVEANDUPDATEFORM, objectTable);
            }
            return objCms;
        }

        /// <summary>
        ///  Getting All Forms
        /// </summary>
        public DataSet GetAllForm(PageingSorting objPageSort, int userId, string filter)
        {
            // The paging set with no type or parent key: six entries in all.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETALLFORM, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Update Form IsActive Status by id
        /// </summary>
        public string UpdateFormIsActiveStatusByID(int formID, bool IsActive, int userid)
        {
            // Same shape as the other IsActive updates, keyed @FormID.
            string result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@FormID", formID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                result = Utility.ToString(objManager.ExecuteQuery(UPDATEFORMISACTIVESTATUSBYID, objectTable));
            }
            return result;
        }

        /// <summary>
        /// Delete Form by id
        /// </summary>
        public DataSet DeleteForm(int formID, int userId)
        {
            // Form delete, keyed @FormID; returns the command's DataSet.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@FormID", formID);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(DELETEFORM, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Get Form by id
        /// </summary>
        public DataSet GetFormByID(int formID, int userId, string filter)
        {
            // Form lookup by id with user and filter keys.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@FormID", formID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETFORMBYID, objectTable);
            }
            return ds;
        }

        /// <summary>
        ///  Getting All Email Template
        /// </summary>
        public DataSet GetAllEmailTemplate(PageingSorting objPageSort, int userId, string filter)
        {
            // Same six paging, user and filter keys as GetAllForm, sent to the email template list
            // command.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETALLEMAILTEMPLATE, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Save and Update Email Template
        /// </summary>
        public DataSet SaveAndUpdateEmailTemplate(string objCMSInfo, int userId)
        {
            // Email template save; same two keys as SaveAndUpdateForm.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@CmsInfo", objCMSInfo);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(SAVEANDUPDATEEMAILTEMPLATE, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Get Email template by id
        /// </summary>
        public DataSet GetEmailTemplateByID(int templateID, int userId, string filter)
        {
            // Template lookup keyed @TemplateID with user and filter.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@TemplateID", templateID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETEMAILTEMPLATEBYID, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Update Email Template IsActive Status by id
        /// </summary>
        public string UpdateEmailTemplateIsActiveStatusByID(int templateID, bool IsActive, int userid)
        {
            // Same shape as the other IsActive updates, keyed @TemplateID.
            string result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@TemplateID", templateID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                result = Utility.ToString(objManager.ExecuteQuery(UPDATEEMAILTEMPLATEISACTIVESTATUSBYID, objectTable));
            }
            return result;
        }

        /// <summary>
        /// Delete Email template by id
        /// </summary>
        public DataSet DeleteEmailTemplate(int templateID, int userId)
        {
            // Template delete keyed @TemplateID; returns the command's DataSet.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@TemplateID", templateID);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(DELETEEMAILTEMPLATE, objectTable);
            }
            return objCms;
        }


        /// <summary>
        ///  Getting All Slider
        /// </summary>
        public DataSet GetAllSlider(PageingSorting objPageSort, int userId, string filter, int typeId)
        {
            // Paging set plus @typeId, seven entries; the order in which keys are added has no
            // effect, since Hashtable keeps no insertion order.
            DataSet objSlider;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                objectTable.Add("@typeId", typeId);
                objSlider = objManager.ExecuteQuery(GETALLSLIDER, objectTable);
            }
            return objSlider;
        }

        /// <summary>
        /// Save and Update Slider
        /// </summary>
        public DataSet SaveAndUpdateSlider(string objCMSInfo, int userId)
        {
            // Slider save; same two keys as the form and email template saves.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@CmsInfo", objCMSInfo);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(SAVEANDUPDATESLIDER, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Get Slider by id
        /// </summary>
        public DataSet GetSliderByID(int sliderID, int userId, string filter)
        {
            // Slider lookup keyed @SliderID with user and filter.
            DataSet ds;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@SliderID", sliderID);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@Filter", filter);
                ds = objManager.ExecuteQuery(GETSLIDERBYID, objectTable);
            }
            return ds;
        }

        /// <summary>
        /// Update slider IsActive Status by id
        /// </summary>
        public string UpdateSliderIsActiveStatusByID(int sliderID, bool IsActive, int userid)
        {
            // Same shape as the other IsActive updates, keyed @SliderID.
            string result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@SliderID", sliderID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                result = Utility.ToString(objManager.ExecuteQuery(UPDATESLIDERISACTIVESTATUSBYID, objectTable));
            }
            return result;
        }

        /// <summary>
        /// Delete slider by id
        /// </summary>
        public DataSet DeleteSlider(int sliderID, int userId)
        {
            // Slider delete keyed @SliderID; returns the command's DataSet.
            DataSet objCms;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@SliderID", sliderID);
                objectTable.Add("@UserId", userId);
                objCms = objManager.ExecuteQuery(DELETESLIDER, objectTable);
            }
            return objCms;
        }

        /// <summary>
        /// Slider sorting
        /// </summary>
        public DataSet SliderSortorder(string objxml)
        {
            // Only the xml is sent, under @SortID, the same key PageAndBlockSortOrder uses, but
            // without a type id.
            DataSet objDataset;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                objectTable.Add("@SortID", objxml);
                objDataset = objManager.ExecuteQuery(SLIDERSORTORDER, objectTable);
            }
            return objDataset;
        }

         /// <summary>
         /// Passes a new, empty Hashtable rather than calling the table-less overload used by
         /// GetAllParentMenus.
         /// </summary>
         public DataSet GetEmailTemplatesIsActive()
        {
            DataSet result;
            using (objManager = new DBManager(Application.RenreBex))
            {
                objectTable = new Hashtable();
                result = objManager.ExecuteQuery(GETEMAILTEMPLATEISACTIVE, objectTable);
            }
            return result;
         }

         public DataSet MenuSortorder(string objxml)
         {
             DataSet objDataset;
             using (objManager = new DBManager(Application.RenreBex))
             {
                 objectTable = new Hashtable();
                 objectTable.Add("@MenuID", objxml);
                 objDataset = objManager.ExecuteQuery(MENUSORTORDER, objectTable);
             }
             return objDataset;
         }
        #endregion
    }
}
