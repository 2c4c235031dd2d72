/*
 * Data access for dealer website sliders: a paged list, saving, fetching one slider, changing its
 * active state, deleting and reordering. Each method opens a DBManager on Application.SCM, fills a
 * new Hashtable of "@"-named parameters and runs one procedure named in the constants. Several
 * methods read their ids from a BO.DealerPortal.Website object, so that object and, where used,
 * its Content must be non-null. The two fields are overwritten on every call.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using RenreBex.BO;
using RenreBex.DL;
using RenreBex.Common;

namespace RenreBex.DAL.DealerPortal
{
    public class Slider
    {
        #region "Declaration"
        /// <summary>
        /// Set anew in each method's using block and disposed when the block ends.
        /// </summary>
        DBManager objManager;
        /// <summary>
        /// Recreated per call so that repeated Add calls for the same key cannot throw.
        /// </summary>
        Hashtable objTable;
        #endregion

        #region "SP Name"
        const string GETALLDEALERSLIDER = "dealer.GetAllDealerSlider";
        const string SAVEANDUPDATEDEALERSLIDER = "dealer.SaveAndUpdateDealerSlider";
        const string GETDEALERSLIDERBYID = "dealer.GetDealerSliderByID";
        const string UPDATEDEALERSLIDERISACTIVESTATUSBYID = "dealer.UpdateDealerSliderIsActiveStatusbyID";
        const string DELETEDEALERSLIDER =  "dealer.DeleteDealerSlider";
        const string DEALERSLIDERSORTORDER = "dealer.DealerSliderSortorder";
        #endregion

        #region "Methods"

        public DataSet GetAllDealerSlider(PageingSorting objPageSort, BO.DealerPortal.Website objWebsite, int userId,int typeId,string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                 objTable.Add("@typeId", typeId);
                 objTable.Add("@WebsiteId", objWebsite.ID);
                ds = objManager.ExecuteQuery(GETALLDEALERSLIDER, objTable);
            }
            return ds;
        }
        public DataSet SaveAndUpdateDealerSlider(string objCMSSlider , int userId)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@WebsiteDetails", objCMSSlider);
                objTable.Add("@UserId", userId);
                ds = objManager.ExecuteQuery(SAVEANDUPDATEDEALERSLIDER, objTable);
            }
            return ds;
        }

        /// <summary>
        /// The slider id comes from objWebsite.Content.ID and the website id from objWebsite.ID, so
        /// Content must be set before calling.
        /// </summary>
        public DataSet GetDealerSliderByID(BO.DealerPortal.Website objWebsite, int userId, string filter)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@SliderID", objWebsite.Content.ID);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                objTable.Add("@WebsiteId", objWebsite.ID);
                ds = objManager.ExecuteQuery(GETDEALERSLIDERBYID, objTable);
            }
            return ds;
        }
        /// <summary>
        /// Slider id and active flag come from objWebsite.Content.SliderId and Content.IsActive,
        /// and the website id from objWebsite.ID.
        /// </summary>
        public string UpdateDealerSliderIsActiveStatusbyID(BO.DealerPortal.Website objWebsite, int userid)
        {
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@SliderID", objWebsite.Content.SliderId);
                objTable.Add("@IsActive", objWebsite.Content.IsActive);
                objTable.Add("@UserId", userid);
                 objTable.Add("@WebsiteId", objWebsite.ID);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEDEALERSLIDERISACTIVESTATUSBYID, objTable));
            }
        }

        /// <summary>
        /// Reads Content.SliderId and the website ID from objWebsite; the DataSet is returned from
        /// inside the using block before the manager is disposed.
        /// </summary>
        public DataSet DeleteDealerSlider(BO.DealerPortal.Website objWebsite, int userId)
        {
            using (objManager = new DBManager(Application.SCM))
            {
                 objTable = new Hashtable();
                 objTable.Add("@SliderID", objWebsite.Content.SliderId);
                 objTable.Add("@UserId", userId);
                  objTable.Add("@WebsiteID", objWebsite.ID);
                 return objManager.ExecuteQuery(DELETEDEALERSLIDER, objTable); 
            }
        }
        public DataSet DealerSliderSortorder(string objxml)
        {
            DataSet ds;
            using (objManager = new DBManager(Application.SCM))
            {
                objTable = new Hashtable();
                objTable.Add("@SortID", objxml);
                ds = objManager.ExecuteQuery(DEALERSLIDERSORTORDER, objTable);

            }
            return ds;
        }
        #endregion
    }
}
