/*
 * Business-layer wrapper around DAL.Help for guided tours: it searches tours, loads the content
 * steps of one tour and removes a shopper's tour by GUID. Each method calls one data-access
 * method, checks the DataSet with Utility.ValidateDataSet and maps rows of the first table through
 * CDataRow into BO.Tour types.
 */
namespace RenreBex.BLL
{
    using System.Data;
    using RenreBex.BO;
    using RenreBex.Common;
    using RenreBex.BO.Tour;

    public class Help
    {
        private DAL.Help objManager = new DAL.Help();
        
        
        /// <summary>
        /// Returns one Tour per row of the first table, or null when the check fails.
        /// </summary>
        public Tour[] GetHelpSupportMenubySearch(string name,int userId, string filter)
        {
            RenreBex.BO.Tour.Tour[] objTours = null;

            DataSet ds = objManager.GetHelpSupportMenubySearch(name,userId,filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                objTours = new Tour[count];
                CDataRow dr = null;
                
                for (int i = 0; i < count; i++)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    objTours[i] = new Tour(dr);
                }
            }

            return objTours;
        }

        public Tour GetTourContentByTourId(int tourId, int userId, string filter, string guid, int stepId)
        {
            // A Tour carrying the requested ID is always returned, even when the check fails; in
            // that case TourContents is not set here.
            Tour objTours = new Tour();
            objTours.ID = tourId;
            BO.Tour.TourContent[] objTourContents = null;
            DataSet ds = objManager.GetTourContentByTourId(tourId, userId, filter, guid, stepId);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                objTourContents = new BO.Tour.TourContent[count];
                
                CDataRow dr=null;

                for (int i = 0; i < count; i++)
                {
                    dr = new CDataRow(dt.Rows[i]);
                    objTourContents[i] = new BO.Tour.TourContent(dr);
                }
                objTours.TourContents = objTourContents;
            }
            return objTours;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when no rows come back.
        /// </summary>
        public string RemoveTourForShopperByGUID(string GUID)
        {
            DataSet ds = objManager.RemoveTourForShopperByGUID(GUID);
            if (!Utility.ValidateDataSet(ds))
                return null;
            return ds.Tables[0].Rows[0][0].ToString();
        }
    }
}
