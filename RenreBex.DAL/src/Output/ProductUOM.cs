/*
 * Ties a product to a unit of measure with a unit size, default and primary flags, a reference
 * number and a price for that unit. It also holds deleted and audit fields.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class ProductUOM
    {
        /// <summary>
        /// The class has no ID of its own; ProductID and UOMID are its only non-nullable fields.
        /// </summary>
        public int ProductID { get; set; }
        public int UOMID { get; set; }
        public Nullable<int> UnitSize { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        public Nullable<bool> IsPrimary { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string UOMRefNumber { get; set; }
        public Nullable<decimal> UOMPrice { get; set; }
    
        public virtual Product Product { get; set; }
    }
}
