using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using RenreBex.BO.RAA;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// Report queue summary with status counts and queued reports
    /// </summary>
    [DataContract]
    public class ReportsQueue
    {
        /// <summary>
        /// Totals for the queue; nothing here keeps the status counts summed to RecordsCount, so
        /// the service must set them consistently.
        /// </summary>
        [DataMember]
        public int RecordsCount { get; set; }
        [DataMember]
        public int InProgressCount { get; set; }
        [DataMember]
        public int SuccessCount { get; set; }
        [DataMember]
        public int FailedCount { get; set; }
        [DataMember]
        public int StoppedUnexpectedlyCount { get; set; }
        [DataMember]
        public int WaitingtoStartCount { get; set; }
        /// <summary>
        /// Null when the service sends no list, so clients must check before enumerating.
        /// </summary>
        [DataMember]
        public List<ReportsQueueList> ReportsList { get; set; }
    }

    /// <summary>
    /// One queued report run; Status is a raw int whose meanings are set by the service.
    /// </summary>
    [DataContract]
    public class ReportsQueueList
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public long ReportID { get; set; }
        [DataMember]
        public string ReportName { get; set; }
        /// <summary>
        /// ReportsID is separate from ReportID and nullable, so it may be absent even when ReportID
        /// is set.
        /// </summary>
        [DataMember]
        public long? ReportsID { get; set; }
        [DataMember]
        public DateTime? Date { get; set; }
        [DataMember]
        public TimeSpan? Time { get; set; }
        [DataMember]
        public int Status { get; set; }
        [DataMember]
        public int? Priority { get; set; }
        [DataMember]
        public int? Count { get; set; }
        [DataMember]
        public bool? IsMailSent { get; set; }
        [DataMember]
        public int? MailSentCount { get; set; }
        [DataMember]
        public string OutputLink { get; set; }
        /// <summary>
        /// CreatedBy is an int user id here, unlike the string CreatedBy on ReportSetting;
        /// CreatedByName carries the display name.
        /// </summary>
        [DataMember]
        public int CreatedBy { get; set; }
        [DataMember]
        public string CreatedByName { get; set; }
        [DataMember]
        public DateTime? CreatedOn { get; set; }
        [DataMember]
        public DateTime? LastModifiedOn { get; set; }
    }
    /// <summary>
    /// Report wrapper class
    /// </summary>
    [DataContract]
    public class ReportTuple
    {
        /// <summary>
        /// Everything a report editor needs in one message, so one call can load the report and its
        /// lookup lists.
        /// </summary>
        [DataMember]
        public ReportSetting ReportSetting { get; set; }
        [DataMember]
        public List<AttributeDetails> ListAttributeDetails { get; set; }
        [DataMember]
        public List<TemplateSetting> ListTemplateSetting { get; set; }
        [DataMember]
        public List<AssemblyTree> ListAssemblies { get; set; }
        [DataMember]
        public List<CustomProductFilter> ListCustomProdFilter { get; set; }
        [DataMember]
        public List<CustomFilter> ListCustomFilter { get; set; }        
        /// <summary>
        /// HtmlString is a System.Web type, so every client of this contract must reference
        /// System.Web to deserialize it. Not a data member: HtmlString has no data contract (no
        /// parameterless constructor), so serializing it fails every reply; nothing sets it.
        /// </summary>
        public System.Web.HtmlString CategoryTree { get; set; }
        [DataMember]
        public List<CategoryTree> ListCategoryTree { get; set; }
        [DataMember]
        public ReportSummary ReportSummary { get; set; }
        [DataMember]
        public List<AllReports> ListAllReports { get; set; }
        [DataMember]
        public List<ScheduledReports> ListScheduledReports { get; set; }
        [DataMember]
        public List<string> ListString { get; set; }
    }

    /// <summary>
    /// Property class for Reverse update.
    /// </summary>
    [DataContract]
    public class ReverseUpdate
    {
        /// <summary>
        /// Stores list of AD numbers.
        /// </summary>
        [DataMember]
        public List<string> ADList { get; set; }

        /// <summary>
        /// Stores total number of records uploaded.
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }

        /// <summary>
        /// Stores total success count.
        /// </summary>
        [DataMember]
        public int SuccessCount { get; set; }

        /// <summary>
        /// Stores sub AD count.
        /// </summary>
        [DataMember]
        public int ADCount { get; set; }

        /// <summary>
        /// Stores failed count.
        /// </summary>
        [DataMember]
        public int FailedCount { get; set; }
    }
}
