namespace RenreBex.DAL.Output
{
    using System;
    
    /// <summary>
    /// A category that products are linked to through ProductCategory.
    /// </summary>
    public class Category
    {
        public int ID { get; set; }
    }
}
