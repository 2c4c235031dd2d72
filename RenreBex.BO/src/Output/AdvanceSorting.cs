/*
 * Serializable record of one sort rule tied to a report through ReportId, with the column and
 * direction held as unchecked strings.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    [DataContract]
    public class AdvanceSorting
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public long ReportId { get; set; }

        [DataMember]
        public string Column { get; set; }

        [DataMember]
        public string Direction { get; set; }
    }
}
