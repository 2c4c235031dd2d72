namespace RenreBex.DAL.Output
{
    using System;
    
    /// <summary>
    /// A value of an attribute set on a category.
    /// </summary>
    public class CategoryAttributeValue
    {
        public int ID { get; set; }
        public int AttributeID { get; set; }
    
        public virtual Attribute Attribute { get; set; }
    }
}
