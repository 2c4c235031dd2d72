/*
 * Holds an option group with name, description, image, notes, active and deleted flags and audit
 * fields. Apart from ID, every value-type field is nullable.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class OptionGroup
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string Description { get; set; }
        public string Image { get; set; }
        public string Notes { get; set; }
    }
}
