/*
 * Business wrapper over the data-access ReportType. Each method opens its own data object in a
 * using block and forwards the call; for reads, it maps the first returned table into
 * BO.RAA.ReportType objects. Any exception is logged and turned into null, 0 or false, so callers
 * see failure only through that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RenreBex.Common;
using RenreBex.BO.RAA;
using RenreBex.ReportingAndAnalytics.DAL;

namespace RenreBex.ReportingAndAnalytics.BLL
{
    public class ReportType
    {
        /// <summary>
        /// Get list of report type
        /// </summary>
        /// <param name="userID">User ID</param>
        /// <param name="filter">Filter</param>
        /// <returns></returns> 
        public List<RenreBex.BO.RAA.ReportType> LoadByUser(int userID, string filter)
        {
            // Stays null when the data set is null or has no tables; a table with no rows gives an
            // empty list. A DBNull in ID, SortOrder, IsEdit or IsDelete throws inside Field<int>,
            // so the catch returns null instead.
            List<RenreBex.BO.RAA.ReportType> result = null;

            try
            {
                System.Data.DataSet ds = null;

                using (RenreBex.ReportingAndAnalytics.DAL.ReportType dt = new RenreBex.ReportingAndAnalytics.DAL.ReportType())
                {
                    ds = dt.LoadByUser(userID, filter);
                }

                if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
                {
                    // IsEdit and IsDelete arrive as integers; any value above zero becomes true,
                    // and zero or a negative number becomes false.
                    result = ds.Tables[0].AsEnumerable().Select(dt => new RenreBex.BO.RAA.ReportType
                    {
                        ID = dt.Field<int>("ID"),
                        Name = dt.Field<string>("Name"),
                        SortOrder = dt.Field<int>("SortOrder"),
                        IsEdit = (dt.Field<int>("IsEdit") > 0 ? true : false),
                        IsDelete = (dt.Field<int>("IsDelete") > 0 ? true : false)
                    }).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Save report type
        /// </summary>
        /// <param name="reportTypeId">Report type id to save</param>
        /// <param name="reportTypeName">Report type name</param>
        /// <param name="userID">User ID</param>
        /// <returns></returns>
        public long Save(long reportTypeId, string reportTypeName, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.ReportType rt = new RenreBex.ReportingAndAnalytics.DAL.ReportType())
                {
                    // The returned value goes through ToString and then ToInt, so the id is held
                    // to int range before widening to long. 0 is also what the catch returns after
                    // logging.
                    return Utility.ToInt(Utility.ToString(rt.Save(reportTypeId, reportTypeName, userID)));
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return 0;
            }
        }

        /// <summary>
        /// Delete Report Type by id
        /// </summary>
        /// <param name="reportTypeID">Report Type id to delete</param>
        /// <returns></returns>
        public bool Delete(long reportTypeID, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.ReportType rt = new RenreBex.ReportingAndAnalytics.DAL.ReportType())
                {
                    // The data layer's answer is passed through; false also covers any exception
                    // that was logged.
                    return rt.Delete(reportTypeID, userID);
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// Update Sort order
        /// </summary>
        /// <param name="rtOrder">rtOrder xml</param>
        /// <returns></returns>
        public bool UpdateSortOrder(string rtOrder, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.ReportType rt = new RenreBex.ReportingAndAnalytics.DAL.ReportType())
                {
                    // The sort-order text goes to the data layer unchanged; false also means an
                    // exception was logged.
                    return rt.UpdateSortOrder(rtOrder, userID);
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return false;
            }
        }
    }
}
