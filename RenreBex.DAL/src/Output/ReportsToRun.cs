/*
 * Queues one run of a report setting for a date and time. Each entry carries a status, an optional
 * priority and count, whether mail went out and how many times, an active flag, audit fields, and
 * references to its ReportSetting and two users.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class ReportsToRun
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        /// <summary>
        /// A separate nullable long next to the required ReportId; read each by its own name.
        /// </summary>
        public Nullable<long> ReportsId { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<System.TimeSpan> Time { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when not set, unlike the nullable Priority and Count.
        /// </summary>
        public int Status { get; set; }
        public Nullable<int> Priority { get; set; }
        public Nullable<int> Count { get; set; }
        public Nullable<bool> IsMailSent { get; set; }
        public Nullable<int> MailSentCount { get; set; }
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
