/*
 * AdvanceSorting holds one sort rule for a report: a Column and a Direction, both strings.
 * ReportId and ReportSetting link it to its report, and it has creation fields, nullable
 * modification fields and two User references.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class AdvanceSorting
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public string Column { get; set; }
        public string Direction { get; set; }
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
