/*
 * Counts active report schedules due today for a set of users by joining report settings to their
 * schedules in memory and filtering by type, frequency, directive and creator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.DAL.Output;
using System.Data.Entity;
namespace RenreBex.BLL.Output
{
    public partial class GenerateReport
    {
        /// <summary>
        /// ReportType 0 matches every type; each matching schedule row counts, so a report with two
        /// due schedules adds 2.
        /// </summary>
        private int CalcPendingReportsCount(int ReportType, List<int> lstUsers)
        {
            var iMonth = GetMonth_Querteraly();
            var iDayOfWeek = GetDayOfWeek();
            // AsEnumerable loads both tables, so join and filters run in memory; MONTHLY with
            // ScheduleDay 0 is due any day.
            return (from report in _entities.ReportSettings.AsEnumerable()
                    join sreport in _entities.ScheduledReports.AsEnumerable()
                    on report.ID equals sreport.ReportId
                    where
                        report.IsActive && sreport.IsActive &&
                        (ReportType == 0 ? true : (report.TypeId == ReportType))  &&
                    ((report.Frequency == "DAILY") || (report.Frequency == "WEEKLY" && sreport.ScheduleDay == iDayOfWeek) ||
                        (report.Frequency == "MONTHLY" && sreport.ScheduleDay == DateTime.Now.Day) ||
                        (report.Frequency == "MONTHLY" && sreport.ScheduleDay == 0) ||
                         (report.Frequency == "QUERTERLY" && sreport.ScheduleDay == DateTime.Now.Day && iMonth)) &&
                    (report.Directive != null && (report.Directive != "FULLFILLED" && report.Directive != "EXPIRED")) &&
                    (lstUsers.Contains(report.CreatedBy) && lstUsers.Contains(sreport.CreatedBy))
                    select report.ID).Count();

        }

    }
}
