/*
 * Holds one attribute type record, with a code, description and audit fields, plus the attributes
 * that belong to it.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class AttributeType
    {
        /// <summary>
        /// Starts Attributes as an empty set, so items can be added at once without a null check.
        /// </summary>
        public AttributeType()
        {

            this.Attributes = new HashSet<Attribute>();

        }

        public int ID { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public int CreateBy { get; set; }

        public Nullable<System.DateTime> CreateOn { get; set; }

        public Nullable<int> ModifiedBy { get; set; }

        public Nullable<System.DateTime> ModifiedOn { get; set; }

        public virtual ICollection<Attribute> Attributes { get; set; }

    }

}
