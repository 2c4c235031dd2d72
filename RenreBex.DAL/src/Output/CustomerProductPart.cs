/*
 * Maps a customer and a product to a customer-specific part number, with active, deleted and audit
 * fields.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class CustomerProductPart
    {
        public int ID { get; set; }
        public int CustomerID { get; set; }
        public int ProductID { get; set; }
        public string PartNo { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        /// <summary>
        /// IsDeleted is an int? here, rather than the bool? used by the other classes here.
        /// </summary>
        public Nullable<int> IsDeleted { get; set; }
    }
}
