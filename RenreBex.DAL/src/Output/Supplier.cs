/*
 * Carries one record's values as plain auto-properties with no logic. The nullable bool, int and
 * DateTime members let a value be absent rather than defaulting to false, zero or
 * DateTime.MinValue.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class Supplier
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Detail { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsDeleted { get; set; }
        public int? ERPReferencesSysteID { get; set; }
        public string ERPReferencesID { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Image { get; set;}
    }
}
