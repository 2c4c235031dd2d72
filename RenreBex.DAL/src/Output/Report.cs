/*
 * Records one output run of a report setting: whether it finished and when, the file and report
 * name it produced, an optional output type and scheduled time, and audit fields.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class Report
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public bool IsCompleted { get; set; }
        public string OutputFileName { get; set; }
        public string ReportName { get; set; }
        public Nullable<int> OutputType { get; set; }
        /// <summary>
        /// Nullable, so a run that has not finished can carry no completion time while IsCompleted
        /// is false.
        /// </summary>
        public Nullable<System.DateTime> CompletedOn { get; set; }
        public bool IsActive { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<System.TimeSpan> ScheduledTime { get; set; }
    
        /// <summary>
        /// Two User references; nothing in this class ties either one to CreatedBy or ModifiedBy.
        /// </summary>
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
        public virtual ReportSetting ReportSetting { get; set; }
    }
}
