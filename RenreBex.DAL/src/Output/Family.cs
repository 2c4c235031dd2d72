/*
 * Holds a product family with its name, description, flags, ERP reference and audit fields. The
 * constructor starts the Products collection empty so items can be added without a null check.
 */
using System;
using System.Collections.Generic;

namespace RenreBex.DAL.Output
{
    public class Family
    {
        public Family()
        {
            this.Products = new HashSet<Product>();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<int> CreateBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<bool> Isdeleted { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> ERPReferenceSystemID { get; set; }
        public Nullable<int> ERPReferenceID { get; set; }
        public string Description { get; set; }
    
        /// <summary>
        /// Family1 and Family2 are two references to other Family objects, so families can link to
        /// each other.
        /// </summary>
        public virtual Family Family1 { get; set; }
        public virtual Family Family2 { get; set; }
        public virtual ICollection<Product> Products { get; set; }
    }
}
