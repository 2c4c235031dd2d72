/*
 * AdvanceFilter holds one filter condition stored for a report. Left, Operator and Right form the
 * condition, ReportId and ReportSetting link it to its report, and it carries creation fields,
 * nullable modification fields and two User references.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    /// <summary>
    /// ModifiedBy and ModifiedOn are nullable and stay null until set, while CreatedBy and
    /// CreatedOn are plain values that default to 0 and DateTime.MinValue.
    /// </summary>
    public class AdvanceFilter
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public string Left { get; set; }
        public string Operator { get; set; }
        public string Right { get; set; }
        public bool IsRightCustom { get; set; }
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
