/*
 * Builds a report summary of four counts: scheduled, total, today's and pending reports. Each
 * count filters by report type, where 0 means any type. Each count also requires that both the
 * report settings row and the schedule or report row were created by a user in lstUsers. The
 * scheduled, total and today's counts each run as a separate query against _entities.
 */
using RenreBex.Common;
using RenreBex.DAL.Output;
using RenreBex.Promotions;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

using Newtonsoft.Json;
using SolrNet.Commands.Parameters;
using SolrNet.DSL;
using SolrNet;
using SolrNet.Commands.Parameters.Facets;
using SolrNet.Impl;
using CommonServiceLocator;

namespace RenreBex.BLL.Output
{
	public partial class GenerateReport
	{
		#region Methods
		private RenreBex.BO.Output.ReportSummary CalculateReportsCount(int ReportType, List<int> lstUsers)
		{
			RenreBex.BO.Output.ReportSummary objReportSummary = null;

			objReportSummary = new RenreBex.BO.Output.ReportSummary();
			// A schedule counts when it and its settings are active and GenerateOption is above
			// zero. When Phase is 0, it counts only if no active report for those settings
			// completed on the schedule's date at the same scheduled time.
			objReportSummary.ScheduledReports = (from sreport in _entities.ScheduledReports
												 join report in _entities.ReportSettings on sreport.ReportId equals report.ID
												 where sreport.IsActive == true
												 && report.IsActive == true
												 && (ReportType == 0 ? true : (report.TypeId == ReportType))
												 && report.GenerateOption > 0
												 && (sreport.Phase == 0
													? (from r in _entities.Reports.AsEnumerable()
													   where r.ReportId == report.ID
													   && r.IsActive == true
													   && DbFunctions.TruncateTime(r.CompletedOn) == DbFunctions.TruncateTime(sreport.Date)
													   && r.ScheduledTime == sreport.Time
													   select r.ID).Count() < 1
													: true)
												 && (lstUsers.Contains(report.CreatedBy)
												 && lstUsers.Contains(sreport.CreatedBy))
												 select report.ID).Count();


			objReportSummary.TotalReports = CalcTotalReportsCount(ReportType, lstUsers);
			objReportSummary.TodaysReports = CalcTodaysReportsCount(ReportType, lstUsers);
			objReportSummary.PendingReports = CalcPendingReportsCount(ReportType, lstUsers);
			return objReportSummary;
		}

		private int CalcTotalReportsCount(int ReportType, List<int> lstUsers)
		{
			// Counts active reports joined to their active settings, with no date limit.
			return (from treport in _entities.Reports
					join report in _entities.ReportSettings on treport.ReportId equals report.ID
					where treport.IsActive == true
					&& report.IsActive == true
					&& (ReportType == 0 ? true : (report.TypeId == ReportType))
					&& (lstUsers.Contains(report.CreatedBy)
					&& lstUsers.Contains(treport.CreatedBy))
					select report.ID).Count();
		}

		private int CalcTodaysReportsCount(int ReportType, List<int> lstUsers)
		{
			// AsEnumerable pulls both tables into memory and joins them there. The date test then
			// compares CreatedOn's calendar date with the local DateTime.Today, so a report
			// created at 23:30 yesterday is excluded.
			return (from a in (from treport in _entities.Reports.AsEnumerable()
							   join report in _entities.ReportSettings.AsEnumerable() on treport.ReportId equals report.ID
							   select new { treport = treport, report = report })
					where a.treport.IsActive && a.report.IsActive && (ReportType == 0 ? true : (a.report.TypeId == ReportType))
					&& (a.treport.CreatedOn.Date == DateTime.Today.Date) && 
					(lstUsers.Contains(a.report.CreatedBy) && lstUsers.Contains(a.treport.CreatedBy))
					select a.report.ID).Count();
		}

		#endregion
	}
}
