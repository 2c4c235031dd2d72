/*
 * Links one product to one assembly with an optional quantity and price. It carries references to
 * the Product and Assembly objects as well as audit fields.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class AssemblyItem
    {
        /// <summary>
        /// AssemblyID and ProductID are non-nullable, so every instance names both sides of the
        /// link, and each defaults to 0.
        /// </summary>
        public int AssemblyID { get; set; }
        public int ProductID { get; set; }
        public Nullable<int> Quantity { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> Createdby { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> Modifiedby { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<decimal> Price { get; set; }
    
        public virtual Product Product { get; set; }
        public virtual User User { get; set; }
        public virtual User User1 { get; set; }
        public virtual Assembly Assembly { get; set; }
    }
}
