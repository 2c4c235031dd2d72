/*
 * Stores one string value of an attribute for an option, identified by OptionID and a nullable
 * AttributeId.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class OptionAttributesValue
    {
        public int ID { get; set; }
        public int OptionID { get; set; }
        public Nullable<int> AttributeId { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// CreatedBy is required here, while the modification fields are nullable.
        /// </summary>
        public int CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    }
}
