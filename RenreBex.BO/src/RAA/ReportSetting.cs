/*
 * Serializable settings of one report: identifiers, a name, free-form strings for query, filter,
 * sort, table and analytics content, output options, and permission and schedule flags, with no
 * logic of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace RenreBex.BO.RAA
{
    [DataContract]
    public class ReportSetting
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public long TypeId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DSFileName { get; set; }
        [DataMember]
        public string Plugins { get; set; }
        [DataMember]
        public string ReportDesigner { get; set; }
        [DataMember]
        public string Query { get; set; }
        [DataMember]
        public string RunQueries { get; set; }
        [DataMember]
        public string QueryGenerator { get; set; }
        [DataMember]
        public string Filter { get; set; }
        [DataMember]
        public string SortBy { get; set; }
        [DataMember]
        public string Tables { get; set; }
        [DataMember]
        public string Analytics { get; set; }
        /// <summary>
        /// A plain long; nothing in this class loads or checks the template it names.
        /// </summary>
        [DataMember]
        public long TemplateId { get; set; }
        [DataMember]
        public string ImagePath { get; set; }
        /// <summary>
        /// FlowType and OutputType are bare ints with no enum, so the contract itself does not
        /// restrict their values.
        /// </summary>
        [DataMember]
        public int FlowType { get; set; }
        [DataMember]
        public int OutputType { get; set; }
        [DataMember]
        public bool UseDrill { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Not nullable, so an unset value serializes as DateTime.MinValue; CreatedBy above is a
        /// string.
        /// </summary>
        [DataMember]
        public DateTime CreatedOn { get; set; }
        [DataMember]
        public bool IsEdit { get; set; }
        [DataMember]
        public bool IsDelete { get; set; }
        [DataMember]
        public bool IsScheduled { get; set; }
        [DataMember]
        public bool IsToday { get; set; }
        [DataMember]
        public bool IsTodayPending { get; set; }
    }
}
