using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// A custom column of a report, named Name and built from Left, Operator and Right, with a
    /// prefix and suffix around it. A Custom flag set means that side is typed text rather than
    /// an attribute.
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
