/*
 * Holds one option attribute with a name, an optional type id, flags and audit data.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class OptionAttribute
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// CreatedBy is a plain int, so it defaults to 0 when unset, unlike the nullable
        /// ModifiedBy.
        /// </summary>
        public int CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> AttributeTypeId { get; set; }
    }
}
