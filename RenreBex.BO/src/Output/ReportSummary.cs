/*
 * Four report counts carried as a data contract for the dashboard; the class computes none of them
 * and only holds what the caller sets.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// Report counts for the report dashboard.
    /// </summary>
    [DataContract]
    public class ReportSummary
    {
        [DataMember]
        public int TotalReports { get; set; }

        [DataMember]
        public int TodaysReports { get; set; }

        [DataMember]
        public int PendingReports { get; set; }

        [DataMember]
        public int ScheduledReports { get; set; }
    }
}
