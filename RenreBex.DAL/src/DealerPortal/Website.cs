/*
 * Wraps the dealer-schema stored procedures for websites, their settings and their per-website
 * country lists. Every method takes the same path: it creates a fresh DBManager from
 * Application.DataBaseManagerCMS inside a using block and stores it in objManager. It then fills a
 * new Hashtable in objectTable with @-named parameters, runs one procedure-name constant through
 * ExecuteQuery, and returns the result after the manager is disposed. Both fields are overwritten
 * on each call, so they only ever hold the manager and parameters of the latest call. Callers get
 * the procedure's raw DataSet and read its tables themselves.
 */
using System;
using System.Collections;
using System.Data;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DL;
namespace RenreBex.DAL.DealerPortal
{
    public class Website
    {
        #region variable
        /// <summary>
        /// Each method assigns this field in its using statement. Once that method returns, the
        /// field still points at a manager the using block has already disposed.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Maps parameter names, including the leading @, to values for ExecuteQuery. A new
        /// Hashtable is created at the start of every call, so keys from an earlier call never
        /// reach Hashtable.Add, which throws on a duplicate key.
        /// </summary>
        Hashtable objectTable;
        private const string GETALLWEBSITES = "dealer.GetAllWebsite";
        private const string WEBSITEISACTIVE = "dealer.WebsiteIsActive";
        private const string DELETEWEBSITE = "dealer.deletewebsitebyid";
        private const string SAVEANDUPDATEWEBSITE = "dealer.SaveAndUpdateWebsite";
        private const string GETWEBSITEDETAILSBYID = "dealer.GetWebsiteInformationbyId";
        private const string GETALLWEBSITEFORSETTINGS = "dealer.GetAllWebsiteForSettings";
        private const string GETALLSETTINGBYWEBSITEID = "dealer.GetAllSettingByWebsiteId";
        private const string SAVEANDUPDATEDEALERSETTING = "dealer.SaveAndUpdateDealerSetting";
        private const string GETCOUNTRYLISTBYWEBSITEID = "dealer.GetCountryListByWebsiteId";
        private const string UPDATECOUNTRYISACTIVEBYIDANDWEBSITEID = "dealer.UpdateCountryIsActivebyIDandWebsiteID";
        #endregion

        public DataSet GetAllWebsites(PageingSorting objPageSort, int userId, string filter)
        {
            DataSet dtstbldbWebsites;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                dtstbldbWebsites = objManager.ExecuteQuery(GETALLWEBSITES, objectTable);
            }
            // The DataSet is assigned inside the using block and returned after it, so the manager
            // is already disposed when the caller reads the result.
            return dtstbldbWebsites;
        }
        public DataSet WebsiteIsActiveStatus(int WebsiteId, int userId, bool IsActive)
        {
            DataSet dtstStatus;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@id", WebsiteId);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@IsActive", IsActive);
                dtstStatus = objManager.ExecuteQuery(WEBSITEISACTIVE, objectTable);
            }
            return dtstStatus;
        }
        public DataSet DeleteWebsite(int WebsiteID)
        {
            DataSet dtstdeleteWebsites;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteID", WebsiteID);
                dtstdeleteWebsites = objManager.ExecuteQuery(DELETEWEBSITE, objectTable);
            }
            return dtstdeleteWebsites;
        }
        public DataSet SaveAndUpdateWebsite(string objcxml, int userId)
        {
            DataSet dtsttblSaveOrUpdateWebsites;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteDetails", objcxml);
                objectTable.Add("@userId", userId);
                dtsttblSaveOrUpdateWebsites = objManager.ExecuteQuery(SAVEANDUPDATEWEBSITE, objectTable);
            }
            return dtsttblSaveOrUpdateWebsites;
        }
        public DataSet GetWebsiteDetailsByID(int websiteId)
        {
            DataSet dtstWebsiteById;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteId", websiteId);
                dtstWebsiteById = objManager.ExecuteQuery(GETWEBSITEDETAILSBYID, objectTable);
            }
            return dtstWebsiteById;
        }
        public DataSet GetAllWebsiteForSettings(int websiteid, int userid)
        {
            DataSet dtstAllWebsites;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@WebsiteID", websiteid);
                objectTable.Add("@UserID", userid);
                dtstAllWebsites = objManager.ExecuteQuery(GETALLWEBSITEFORSETTINGS, objectTable);
            }
            return dtstAllWebsites;
        }

        public DataSet GetAllSettingByWebsiteId(int websiteId, int groupid)
        {
            DataSet dtstComputed;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@websiteId", websiteId);
                objectTable.Add("@grouptypeId", groupid);
                dtstComputed = objManager.ExecuteQuery(GETALLSETTINGBYWEBSITEID, objectTable);
            }
            return dtstComputed;
        }

        public DataSet SaveAndUpdateDealerSetting(string objInfo,int userId)
        {
            DataSet dtstcon;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@xmlInfo", objInfo);
                objectTable.Add("@userId", userId);
                dtstcon = objManager.ExecuteQuery(SAVEANDUPDATEDEALERSETTING, objectTable);
            }
            return dtstcon;
        }

        public DataSet GetAllCountryforWebSiteSettings(PageingSorting objPageSort,int websiteId, int userId, string filter)
        {
            DataSet dtstconCountry;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@websiteId", websiteId);
                objectTable.Add("@Filter", filter);
                dtstconCountry = objManager.ExecuteQuery(GETCOUNTRYLISTBYWEBSITEID, objectTable);
            }
            return dtstconCountry;
        }

        public string UpdateCountryIsActivebyIDandWebsiteID(int countryID, bool IsActive, int WebsiteId, int typeId, int UserID)
        {
            string dtstconActive;
            using (objManager = new DBManager(Application.DataBaseManagerCMS))
            {
                objectTable = new Hashtable();
                objectTable.Add("@CountryID", countryID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", UserID);
                objectTable.Add("@WebsiteId", WebsiteId);
                objectTable.Add("@TypeId", typeId);
                dtstconActive = Utility.ToString(objManager.ExecuteQuery(UPDATECOUNTRYISACTIVEBYIDANDWEBSITEID, objectTable));
            }
            return dtstconActive;
        } 
    }
}
