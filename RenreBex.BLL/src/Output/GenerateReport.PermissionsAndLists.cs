using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO.Output;
using RenreBex.Common;

namespace RenreBex.BLL.Output
{
    public partial class GenerateReport
    {
        #region ***Permission Methods***
        /// <summary>
        /// The users whose reports this user may see. View rights come from the first character of
        /// the access filter, read as a number and used as the same bit mask as the edit rights in
        /// HasRightstoEditReport: 1 for users of the own group, 2 for users of group 1 or 2, 4 for
        /// users of any other group.
        /// </summary>
        private List<int> GetUserPermission(int UserID, string Filter)
        {
            int iView = 0;
            char[] cFilter = Filter.ToCharArray();
            if (Utility.IsNotNullObject(cFilter) && cFilter.Length > 2)
            {
                iView = Utility.ToInt(Utility.ToString(cFilter[0]));
            }
            int GroupId = GetUserGroup(UserID);
            return _entities.Users.AsEnumerable()
                            .Where(u => u.GroupID == 1 || u.GroupID == 2 ? (iView & 2) == 2 : u.GroupID == GroupId ? (iView & 1) == 1 : (iView & 4) == 4)
                            .Select(u => u.ID).ToList();
        }

        /// <summary>
        /// The group of the user; 0 for an unknown user.
        /// </summary>
        private int GetUserGroup(int UserID)
        {
            return _entities.Users.Where(u => u.ID == UserID).Select(u => u.GroupID).FirstOrDefault();
        }
        #endregion

        #region ***Report List Methods***
        /// <summary>
        /// The generated reports of the given type (0 for every type) made by the users in lstUsers,
        /// newest first: those made today for ScheduleStatus.Today, those made yesterday for
        /// ScheduleStatus.Yesterday. The Has flags follow the edit and delete digits (second and
        /// third characters) of the access filter.
        /// </summary>
        private List<AllReports> GetAllReports(int ReportType, int type, List<int> lstUsers, int GroupId, string Filter)
        {
            DateTime dtDay = type == (int)ScheduleStatus.Yesterday ? DateTime.Today.AddDays(-1) : DateTime.Today;
            int iEdit = 0, iDelete = 0;
            char[] cFilter = Filter.ToCharArray();
            if (Utility.IsNotNullObject(cFilter) && cFilter.Length > 2)
            {
                iEdit = Utility.ToInt(Utility.ToString(cFilter[1]));
                iDelete = Utility.ToInt(Utility.ToString(cFilter[2]));
            }
            return (from treport in _entities.Reports.AsEnumerable()
                    join report in _entities.ReportSettings.AsEnumerable() on treport.ReportId equals report.ID
                    join user in _entities.Users.AsEnumerable() on report.CreatedBy equals user.ID
                    where treport.IsActive && report.IsActive && (ReportType == 0 ? true : report.TypeId == ReportType)
                    && lstUsers.Contains(report.CreatedBy) && treport.CreatedOn.Date == dtDay
                    orderby treport.CreatedOn descending
                    select new AllReports()
                    {
                        ReportID = report.ID,
                        ReportName = report.ReportName,
                        AllReportID = treport.ID,
                        AllReportName = treport.ReportName,
                        IsCompleted = treport.IsCompleted,
                        CompletedOn = treport.CompletedOn,
                        CreatedOn = treport.CreatedOn,
                        CreatedBy = user.Name,
                        FileName = treport.OutputFileName,
                        OutputType = treport.OutputType,
                        ReportCreatedOn = report.CreatedOn,
                        IsScheduled = report.ScheduledReports.Any(sr => sr.IsActive),
                        HasView = true,
                        HasEdit = HasRight(iEdit, user.GroupID, GroupId),
                        HasDelete = HasRight(iDelete, user.GroupID, GroupId)
                    }).ToList();
        }

        /// <summary>
        /// One entry per active schedule (phase 0) of an active report setting of the given type
        /// (0 for every type) with a generate option, made by the users in lstUsers, whose date is
        /// today for ScheduleStatus.Today or yesterday for ScheduleStatus.Yesterday.
        /// </summary>
        private List<ScheduledReports> GetScheduledReports(int ReportType, int type, List<int> lstUsers, int GroupId, string Filter)
        {
            DateTime dtDay = type == (int)ScheduleStatus.Yesterday ? DateTime.Today.AddDays(-1) : DateTime.Today;
            return (from report in _entities.ReportSettings.AsEnumerable()
                    join sreport in _entities.ScheduledReports.AsEnumerable() on report.ID equals sreport.ReportId
                    where report.IsActive && sreport.IsActive && report.GenerateOption > 0 && sreport.Phase == 0
                    && (ReportType == 0 ? true : report.TypeId == ReportType)
                    && lstUsers.Contains(report.CreatedBy) && sreport.Date.HasValue && sreport.Date.Value.Date == dtDay
                    orderby report.CreatedOn descending
                    select new ScheduledReports()).ToList();
        }

        /// <summary>
        /// The rights digit as a bit mask over the creator's group, as in HasRightstoEditReport.
        /// </summary>
        private static bool HasRight(int iRight, int creatorGroupId, int GroupId)
        {
            return creatorGroupId == 1 || creatorGroupId == 2 ? (iRight & 2) == 2 : creatorGroupId == GroupId ? (iRight & 1) == 1 : (iRight & 4) == 4;
        }
        #endregion

        #region ***Schedule Methods***
        /// <summary>
        /// True in the first month of a quarter (January, April, July, October), when quarterly
        /// schedules run.
        /// </summary>
        private bool GetMonth_Querteraly()
        {
            return DateTime.Today.Month % 3 == 1;
        }

        /// <summary>
        /// Today's day of the week as weekly schedules store it (0 = Sunday).
        /// </summary>
        private int GetDayOfWeek()
        {
            return (int)DateTime.Today.DayOfWeek;
        }
        #endregion
    }
}
