/*
 * Names one kind of report with a sort position, an optional user group id and audit fields, with
 * no active flag and no navigation references.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class ReportType
    {
        public int ID { get; set; }
        public Nullable<int> UserGroupId { get; set; }
        public string Name { get; set; }
        public int SortOrder { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    }
}
