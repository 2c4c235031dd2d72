/*
 * Serializable row describing a report, with completion state, file name, output type and dates.
 * It may also carry a related entry through the nullable AllReportID and AllReportName. It has no
 * behaviour, so every value, including the view, edit and delete flags, is set by whoever produces
 * it.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    [DataContract]
    public class AllReports
    {
        [DataMember]
        public long ReportID { get; set; }

        [DataMember]
        public string ReportName { get; set; }

        /// <summary>
        /// Nullable, so a report row can have no related entry.
        /// </summary>
        [DataMember]
        public long? AllReportID { get; set; }

        [DataMember]
        public string AllReportName { get; set; }

        [DataMember]
        public bool IsCompleted { get; set; }

        [DataMember]
        public DateTime? CompletedOn { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public int? OutputType { get; set; }

        [DataMember]
        public DateTime? ReportCreatedOn { get; set; }

        [DataMember]
        public bool IsScheduled { get; set; }

        [DataMember]
        public bool HasView { get; set; }

        /// <summary>
        /// Plain flags with no logic behind them here.
        /// </summary>
        [DataMember]
        public bool HasEdit { get; set; }

        [DataMember]
        public bool HasDelete { get; set; }
    }
}
