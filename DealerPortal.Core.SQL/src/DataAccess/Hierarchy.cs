/*
 * Describes a named hierarchy record with type, description, audit fields, delete and active
 * flags, assignment fields and a status id, plus the product categories linked to it and a Status
 * navigation.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class Hierarchy
    {
        public Hierarchy()
        {
            this.ProductCategories = new HashSet<ProductCategory>();
        }
    
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public int CreateBy { get; set; }
        public Nullable<System.DateTime> CreateOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<bool> IsDelete { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> AssignedTo { get; set; }
        public Nullable<System.DateTime> AssignedOn { get; set; }
        public Nullable<int> Status { get; set; }
    
        public virtual ICollection<ProductCategory> ProductCategories { get; set; }
        /// <summary>
        /// The int? Status property holds the status id, and a member cannot share that name, so
        /// the navigation is Status1.
        /// </summary>
        public virtual Status Status1 { get; set; }
    }
}
