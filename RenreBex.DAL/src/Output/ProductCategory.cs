/*
 * Holds one product's link to one category, with its sort position, a nullable active flag, audit
 * fields and virtual Category and Product references.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    public class ProductCategory
    {
        public int CategoryID { get; set; }
        public int ProductID { get; set; }
        public int SortOrder { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// Spelled CreateBy and CreateOn, not CreatedBy and CreatedOn as in the other entities, and
        /// only CreateOn may be null.
        /// </summary>
        public int CreateBy { get; set; }
        public Nullable<System.DateTime> CreateOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        public virtual Category Category { get; set; }
        public virtual Product Product { get; set; }
    }
}
