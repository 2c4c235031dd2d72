/*
 * Builds short dashboard report lists by joining report settings with either their schedules or
 * their generated reports in the _entities context. One method picks the query by a type code,
 * keeps only rows created by the given user IDs, and returns at most ten rows with the newest
 * settings first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RenreBex.BO.Output;
using RenreBex.DAL.Output;
using System.Linq;
using System.Linq.Expressions;
using O = RenreBex.BO.Output;
using BO = RenreBex.BO;
using RenreBex.Common;
using System.Data.Entity;
using System.Web;
using System.Runtime.CompilerServices;
using RazorEngine;

namespace RenreBex.BLL.Output
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Any type other than 2, 3 or 4 falls through to the pending-schedule query. lstUsers must
        /// not be null because every branch calls Contains on it.
        /// </summary>
        public List<AllReports> GetReportsForDashboard(int type, List<int> lstUsers, int GroupID, string Filter)
        {
            // Returns active settings that have active phase-0 schedules and a GenerateOption
            // above zero. In this branch only the schedule's creator is checked against lstUsers.
            // Both tables are enumerated into memory, so the join, filter and Take(10) run
            // client-side, and the generated-report fields stay null or false.
            if (type == 4)
            {
                bool iMonth = GetMonth_Querteraly();
                int iDayOfWeek = GetDayOfWeek();
                return (from report in _entities.ReportSettings.AsEnumerable()
                        join sreport in _entities.ScheduledReports.AsEnumerable()
                        on report.ID equals sreport.ReportId
                        where report.IsActive == true && sreport.IsActive == true
                        && report.GenerateOption > 0 && sreport.Phase == 0
                        && (type==1? (GroupID == 1 ? true : lstUsers.Contains(report.CreatedBy)==true && lstUsers.Contains(sreport.CreatedBy)==true) : lstUsers.Contains(sreport.CreatedBy)==true)
                        orderby report.CreatedOn descending
                        select new RenreBex.BO.Output.AllReports() { ReportID = report.ID, ReportName = report.ReportName, AllReportID = 0, AllReportName = null, IsCompleted = false, CompletedOn = null, CreatedOn = null, FileName = null, OutputType = report.OutputType, ReportCreatedOn = report.CreatedOn })
                    .Take(10).ToList();
            }
            else if (type == 3||type==2)
            {
                // Lists generated reports together with their settings. Type 2 matches the
                // generated report's creator and type 3 matches the settings' creator. Rows that
                // tie on the settings' CreatedOn are ordered by the latest CompletedOn.
                return (from treport in _entities.Reports.AsEnumerable()
                        join report in _entities.ReportSettings.AsEnumerable()
                        on treport.ReportId equals report.ID
                        where report.IsActive == true && treport.IsActive == true
                        && (type==2?lstUsers.Contains(treport.CreatedBy):lstUsers.Contains(report.CreatedBy))
                        orderby report.CreatedOn descending, treport.CompletedOn descending
                        select new RenreBex.BO.Output.AllReports() { ReportID = report.ID, ReportName = report.ReportName, AllReportID = treport.ID, AllReportName = treport.ReportName, IsCompleted = treport.IsCompleted, CompletedOn = treport.CompletedOn, CreatedOn = treport.CreatedOn, FileName = treport.OutputFileName, OutputType = treport.OutputType, ReportCreatedOn = report.CreatedOn })
                        .Take(10).ToList();
            }
			else
			{
				// Keeps phase-0 schedules that have no active generated report for the same
				// settings with a CompletedOn date equal to the schedule Date and a ScheduledTime
				// equal to its Time. Both creators must be in lstUsers, and only ID, name, output
				// type and creation dates are filled.
				return (from report in _entities.ReportSettings
						join sreport in _entities.ScheduledReports
						on report.ID equals sreport.ReportId
						where report.IsActive == true && sreport.IsActive == true && report.GenerateOption > 0
						&& (sreport.Phase == 0 && _entities.Reports.AsEnumerable().Where(r => r.ReportId == report.ID && r.IsActive == true && DbFunctions.TruncateTime(r.CompletedOn) == DbFunctions.TruncateTime(sreport.Date) && r.ScheduledTime == sreport.Time).Select(r => r.ID).Count() < 1)
						&& (lstUsers.Contains(report.CreatedBy) && lstUsers.Contains(sreport.CreatedBy))
						orderby report.CreatedOn descending
						select new RenreBex.BO.Output.AllReports() { ReportID = report.ID, ReportName = report.ReportName, CreatedOn = report.CreatedOn, OutputType = report.OutputType, ReportCreatedOn = report.CreatedOn })
					.Take(10).ToList();
			}
        }
    }
}
