using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// The schedule of a report. Date and Time travel as text.
    /// </summary>
    [DataContract]
    public class ScheduledReport
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public long ReportId { get; set; }

        [DataMember]
        public int? Phase { get; set; }

        [DataMember]
        public string Date { get; set; }

        [DataMember]
        public string Time { get; set; }

        [DataMember]
        public int? Day { get; set; }

        [DataMember]
        public int? Month { get; set; }
    }
}
