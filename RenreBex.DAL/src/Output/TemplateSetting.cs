/*
 * Describes a template by name and description, with HTML and XSL file names and layout, insert
 * and index values kept as strings, an active flag, audit fields and two User references.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class TemplateSetting
    {
        /// <summary>
        /// A long, whereas ReportAttribute and ReportType use int ids.
        /// </summary>
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string HTMLFile { get; set; }
        public string XSLFile { get; set; }
        public string Layouts { get; set; }
        public string Inserts { get; set; }
        public string IndexeFiels { get; set; }
        public bool IsActive { get; set; }
        public int CreatedBy { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
    }
}
