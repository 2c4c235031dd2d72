namespace RenreBex.DAL.Output
{
    using System;
    
    /// <summary>
    /// A calculated column of a report: Prefix, left operand, Operator, right operand and Suffix.
    /// An operand that is not custom names an attribute ID or "CIN".
    /// </summary>
    public class CustomAttribute
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public string Name { get; set; }
        public string Left { get; set; }
        public bool IsLeftCustom { get; set; }
        public string Operator { get; set; }
        public string Right { get; set; }
        public bool IsRightCustom { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public bool IsActive { get; set; }
    }
}
