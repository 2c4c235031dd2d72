/*
 * Holds one attribute record: its name and display name, data type, default value, a RegEx
 * pattern, unit, flags such as mandatory, active, deleted and searchable, and audit fields. It
 * also links to its attribute type and to the product values and web groups that refer to it.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class Attribute
    {
        /// <summary>
        /// Starts all three collections as empty sets, so code can add to them on a new object
        /// without a null check; the public setters can still replace them later.
        /// </summary>
        public Attribute()
        {

            this.ProductAttributesValues = new HashSet<ProductAttributesValue>();

            this.WebAttributeGroups = new HashSet<WebAttributeGroup>();

            this.ProductMultiAttributeValue = new HashSet<ProductMultiAttributeValue>();

        }

        public int ID { get; set; }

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
        /// CreateBy is a plain int, unlike ModifiedBy, so an object whose creator is never set
        /// holds 0.
        /// </summary>
        public int CreateBy { get; set; }

        public Nullable<System.DateTime> CreateOn { get; set; }

        public Nullable<int> ModifiedBy { get; set; }

        public Nullable<System.DateTime> ModifiedOn { get; set; }

        public Nullable<bool> IsDefault { get; set; }

        public Nullable<bool> IsActive { get; set; }

        public Nullable<bool> IsDelete { get; set; }

        public Nullable<bool> IsMultiLineChecked { get; set; }

        public string MetaData { get; set; }

        public Nullable<bool> IsSearch { get; set; }

        public Nullable<bool> IsPriceSetup { get; set; }

        public virtual AttributeType AttributeType { get; set; }

        public virtual ICollection<ProductAttributesValue> ProductAttributesValues { get; set; }

        public virtual ICollection<WebAttributeGroup> WebAttributeGroups { get; set; }

        public virtual ICollection<ProductMultiAttributeValue> ProductMultiAttributeValue { get; set; }

    }

}
