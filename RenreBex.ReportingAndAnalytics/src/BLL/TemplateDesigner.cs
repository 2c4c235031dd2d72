/*
 * Business wrapper over the data-access TemplateDesigner. Each method opens a data object in a
 * using block, forwards its arguments and maps the first returned table into TemplateSetting
 * objects or a list of ids. Exceptions are logged and become null, 0 or false. Runner.LoadRunner
 * calls GetAll to fill the runner's template list.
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
    public class TemplateDesigner
    {
        /// <summary>
        /// Get list of template setting
        /// </summary>
        /// <param name="userID">User Id</param>
        /// <returns></returns>
        public List<TemplateSetting> GetAll(int userID, string filter)
        {
            // Null when no data set or no table comes back; a table with no rows gives an empty
            // list. A DBNull ID throws inside Field<long> and makes the method return null, while
            // Name, Description and HTMLFile accept nulls.
            List<TemplateSetting> result = null;

            try
            {
                System.Data.DataSet ds = null;

                using (RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner dt = new RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner())
                {
                    ds = dt.GetAll(userID, filter);
                }

                if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
                {
                    result = ds.Tables[0].AsEnumerable().Select(dt => new TemplateSetting
                    {
                        ID = dt.Field<long>("ID"),
                        Name = dt.Field<string>("Name"),
                        Description = dt.Field<string>("Description"),
                        HTMLFile = dt.Field<string>("HTMLFile")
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
        /// Get template setting by id
        /// </summary>
        /// <param name="id">Template whose setting you want to get and load</param>
        /// <returns></returns>
        public TemplateSetting Load(long id)
        {
            // Only the first row is taken, so an id with no match returns null. A DBNull ID is
            // handled the same way as in GetAll.
            TemplateSetting result = null;

            try
            {
                System.Data.DataSet ds = null;

                using (RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner dt = new RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner())
                {
                    ds = dt.Load(id);
                }

                if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
                {
                    result = ds.Tables[0].AsEnumerable().Select(dt => new TemplateSetting
                    {
                        ID = dt.Field<long>("ID"),
                        Name = dt.Field<string>("Name"),
                        Description = dt.Field<string>("Description"),
                        HTMLFile = dt.Field<string>("HTMLFile")
                    }).FirstOrDefault();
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
        /// Save Template
        /// </summary>
        /// <param name="id">Template ID</param>
        /// <param name="name">Template Name</param>
        /// <param name="description">Template Description</param>
        /// <param name="isNew">Whether the template is new</param>
        /// <param name="userID">logged in user id</param>
        /// <returns></returns>
        public long Save(long id, string name, string description, bool isNew, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner rt = new RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner())
                {
                    // The saved id passes through ToString and ToInt, which holds it to int range
                    // before widening to long. 0 is also returned after a logged error.
                    return Utility.ToInt(Utility.ToString(rt.Save(id, name, description, isNew, userID)));
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return 0;
            }
        }

        /// <summary>
        /// Delete Template
        /// </summary>
        /// <param name="id">Template ID</param>
        /// <returns></returns>
        public bool Delete(long id, int userID)
        {
            try
            {
                using (RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner rt = new RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner())
                {
                    // false is returned both when the data layer answers false and when an
                    // exception was logged.
                    return rt.Delete(id, userID);
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                return false;
            }
        }

        /// <summary>
        /// templateID arrives as a string and is passed as is, with IsScheduled, to the data layer.
        /// </summary>
        public List<long> GetAllReportsByTemplateID(string templateID, bool IsScheduled)
        {
            List<long> result = null;

            try
            {
                System.Data.DataSet ds = null;

                using (RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner dt = new RenreBex.ReportingAndAnalytics.DAL.TemplateDesigner())
                {
                    ds = dt.GetAllReportsByTemplateID(templateID, IsScheduled);
                }

                if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
                {
                    // The result holds one long per row of the first table, taken from its ID
                    // column. It is null when nothing comes back or an exception occurs, and a
                    // DBNull ID also ends in null through the catch.
                    result = ds.Tables[0].AsEnumerable().Select(dt => dt.Field<long>("ID")).ToList();
                }
            }
            catch (Exception ex)
            {
                Common.Log.Instance.Write(ex);
                result = null;
            }

            return result;
        }
    }
}
