/*
 * Attribute describes one attribute definition: its names, data type, default value, pattern, unit
 * and flags, most of which are nullable. It links to its AttributeType and to the category and
 * product values that refer to it.
 */
namespace RenreBex.DAL.Output
{
    using System;
    using System.Collections.Generic;
    
    public class Attribute
    {
        /// <summary>
        /// Both collections start as empty HashSets, so code can add values to a new Attribute
        /// without a null check. HashSet ignores an item that is already present by equality.
        /// </summary>
        public Attribute()
        {
            this.CategoryAttributeValues = new HashSet<CategoryAttributeValue>();
            this.ProductAttributesValues = new HashSet<ProductAttributesValue>();
        }
    
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public Nullable<int> AttributeTypeID { get; set; }
        public string DataType { get; set; }
        public string DefaultValue { get; set; }
        public Nullable<int> ERPReferencesSystemID { get; set; }
        public string ERPReferencesColumn { get; set; }
        public string RegEx { get; set; }
        public Nullable<bool> IsMandatory { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// CreateBy is a plain int and so defaults to 0, while CreateOn and every flag below are
        /// nullable and start as null.
        /// </summary>
        public int CreateBy { get; set; }
        public Nullable<System.DateTime> CreateOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDelete { get; set; }
        public int ID { get; set; }
        public Nullable<bool> IsMultiLineChecked { get; set; }
        public string MetaData { get; set; }
        public Nullable<bool> IsSearch { get; set; }
    
        public virtual AttributeType AttributeType { get; set; }
        public virtual ICollection<CategoryAttributeValue> CategoryAttributeValues { get; set; }
        public virtual ICollection<ProductAttributesValue> ProductAttributesValues { get; set; }
    }
}
