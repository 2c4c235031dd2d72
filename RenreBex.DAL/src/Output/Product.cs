namespace RenreBex.DAL.Output
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// A product as the reports read it: its catalog item number and attribute values.
    /// </summary>
    public class Product
    {
        public Product()
        {
            this.ProductAttributesValues = new HashSet<ProductAttributesValue>();
        }
    
        public int ID { get; set; }
        public string CataLogItemNo { get; set; }
    
        public virtual ICollection<ProductAttributesValue> ProductAttributesValues { get; set; }
    }
}
