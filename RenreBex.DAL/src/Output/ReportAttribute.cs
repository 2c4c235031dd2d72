/*
 * Describes one attribute that reports can use, by name, type, code and data type, with an active
 * flag, audit fields and two User references.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class ReportAttribute
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Code { get; set; }
        public string DataType { get; set; }
        public bool IsActive { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        /// <summary>
        /// Two User references; the class does not say which of CreatedBy or ModifiedBy each
        /// matches.
        /// </summary>
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
    }
}
