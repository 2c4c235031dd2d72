/*
 * Stores when a report setting is scheduled: an optional phase, date, time, day, month and
 * schedule day, an active flag, audit fields, and references to its ReportSetting and two users.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class ScheduledReport
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public Nullable<int> Phase { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<System.TimeSpan> Time { get; set; }
        /// <summary>
        /// Day and Month are nullable and separate from ScheduleDay, so an unset part reads as
        /// null; do not treat it as the 0 that ScheduleDay uses.
        /// </summary>
        public Nullable<int> Day { get; set; }
        public Nullable<int> Month { get; set; }
        /// <summary>
        /// The day a weekly or monthly schedule runs on; 0 for every day of a monthly schedule.
        /// </summary>
        public Nullable<int> ScheduleDay { get; set; }
        public bool IsActive { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
        public virtual ReportSetting ReportSetting { get; set; }
    }
}
