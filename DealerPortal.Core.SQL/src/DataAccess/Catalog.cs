/*
 * Holds one catalog record: its name, description, version, two image values, notes, and audit and
 * assignment fields. It also keeps a nullable Status number and a Status object, and has no
 * constructor or collections.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class Catalog
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Version { get; set; }

        public string Image1 { get; set; }

        public string Image2 { get; set; }

        public string Notes { get; set; }

        public int CreateBy { get; set; }

        public Nullable<System.DateTime> CreateOn { get; set; }

        public Nullable<int> ModifiedBy { get; set; }

        public Nullable<System.DateTime> ModifiedOn { get; set; }

        public Nullable<bool> IsActive { get; set; }

        public Nullable<int> AssignedTo { get; set; }

        public Nullable<System.DateTime> AssignedOn { get; set; }

        public Nullable<int> Status { get; set; }

        public Nullable<bool> IsDelete { get; set; }

        /// <summary>
        /// Status1 carries the Status object, while Status above is only a number; nothing in this
        /// class keeps the two in step.
        /// </summary>
        public virtual Status Status1 { get; set; }

    }

}
