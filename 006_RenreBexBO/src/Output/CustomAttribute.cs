using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// A calculated column of a report: Left, Operator and Right give the calculation (each side
    /// an attribute or, when flagged custom, a literal), Prefix and Suffix wrap the shown value.
    /// </summary>
    [DataContract]
    public class CustomAttribute
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public long ReportId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Left { get; set; }
        [DataMember]
        public string Operator { get; set; }
        [DataMember]
        public string Right { get; set; }
        [DataMember]
        public bool IsLeftCustom { get; set; }
        [DataMember]
        public bool IsRightCustom { get; set; }
        [DataMember]
        public string Prefix { get; set; }
        [DataMember]
        public string Suffix { get; set; }
    }
}
