/*
 * Holds one assembly record: identity and descriptive text, two image paths, a URL, an optional
 * price with a flag named IsOverWritePrice, active and deleted flags, and who created and last
 * modified it and when.
 */
using System;
using System.Collections.Generic;

namespace RenreBex.DAL.Output
{
    public class Assembly
    {
        /// <summary>
        /// Starts AssemblyItems as an empty HashSet so code can add items without a null check. A
        /// setter can still replace it.
        /// </summary>
        public Assembly()
        {
            this.AssemblyItems = new HashSet<AssemblyItem>();
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public string ItemNo { get; set; }
        public string Image1 { get; set; }
        public string Image2 { get; set; }
        public string URL { get; set; }
        public string ShortDescription { get; set; }
        public string Description { get; set; }
        public string LongDescription { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<bool> IsOverWritePrice { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> Createdby { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> Modifiedby { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
        public virtual ICollection<AssemblyItem> AssemblyItems { get; set; }
    }
}
