/*
 * Serializable record of one filter condition tied to a report through ReportId, with Left,
 * Operator and Right held as plain strings and IsRightCustom as a flag.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    [DataContract]
    public class AdvanceFilter
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public long ReportId { get; set; }

        [DataMember]
        public string Left { get; set; }

        [DataMember]
        public string Operator { get; set; }

        [DataMember]
        public string Right { get; set; }

        [DataMember]
        public bool IsRightCustom { get; set; }
    }
}
