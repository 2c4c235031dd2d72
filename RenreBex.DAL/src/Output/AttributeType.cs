namespace RenreBex.DAL.Output
{
    using System;
    
    /// <summary>
    /// The type an attribute belongs to; reports match it by Code (e.g. "P21 Attributes").
    /// </summary>
    public class AttributeType
    {
        public int ID { get; set; }
        public string Code { get; set; }
    }
}
