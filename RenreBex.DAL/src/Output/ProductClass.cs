/*
 * Holds a product class with a name, description, active and deleted flags, an ERP system and
 * reference id, and audit fields.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class ProductClass
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        /// <summary>
        /// ERPReferenceID is an int? here, while Customer keeps its ERPReferenceID as a string.
        /// </summary>
        public Nullable<int> ERPReferenceSystemID { get; set; }
        public Nullable<int> ERPReferenceID { get; set; }
    }
}
