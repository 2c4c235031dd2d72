namespace RenreBex.DAL.Output
{
    using System;
    
    /// <summary>
    /// A value of an attribute set on a product: text attributes fill String_Value, numeric ones
    /// Numeric_Value.
    /// </summary>
    public class ProductAttributesValue
    {
        public int ID { get; set; }
        public int ProductID { get; set; }
        public int AttributeID { get; set; }
        public string String_Value { get; set; }
        public Nullable<decimal> Numeric_Value { get; set; }
    
        public virtual Attribute Attribute { get; set; }
    }
}
