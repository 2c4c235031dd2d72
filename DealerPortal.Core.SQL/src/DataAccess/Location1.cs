/*
 * Describes a location with name, active flag, audit fields and optional ERP reference ids, plus
 * the product supplier locations that point to it, which start as an empty set.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class Location1
    {
        public Location1()
        {
            this.ProductSupplierLocations = new HashSet<ProductSupplierLocation>();
        }
    
        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public int CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        /// <summary>
        /// Both ERP fields are nullable, so a location may have no ERP link.
        /// </summary>
        public Nullable<int> ERPReferenceSystemID { get; set; }
        public Nullable<int> ERPReferenceID { get; set; }
    
        public virtual ICollection<ProductSupplierLocation> ProductSupplierLocations { get; set; }
    }
}
