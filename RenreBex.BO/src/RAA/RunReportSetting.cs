/*
 * Serializable settings for running a report: the report id, filter and query text, template and
 * image, optional schedule fields and mail addressing, with no logic of its own.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace RenreBex.BO.RAA
{
    [DataContract]
    public class RunReportSetting
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public long ReportID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Filter { get; set; }
        [DataMember]
        public string Queries { get; set; }
        [DataMember]
        public long TemplateId { get; set; }
        [DataMember]
        public string ImagePath { get; set; }
        /// <summary>
        /// The schedule fields are all nullable, so a part left unset is null and stays distinct
        /// from zero; for example, SDay null differs from SDay 0.
        /// </summary>
        [DataMember]
        public int? SPhase { get; set; }
        [DataMember]
        public DateTime? SDate { get; set; }
        [DataMember]
        public TimeSpan? STime { get; set; }
        [DataMember]
        public int? SDay { get; set; }
        [DataMember]
        public int? SMonth { get; set; }
        /// <summary>
        /// Mail fields are plain strings; nothing here splits or checks addresses.
        /// </summary>
        [DataMember]
        public string MailFrom { get; set; }
        [DataMember]
        public string MailTo { get; set; }
        [DataMember]
        public string MailCC { get; set; }
        [DataMember]
        public string MailBCC { get; set; }
        [DataMember]
        public string MailSubject { get; set; }
        [DataMember]
        public string MailBody { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Unlike SDate, CreatedOn cannot be null and defaults to DateTime.MinValue when unset.
        /// </summary>
        [DataMember]
        public DateTime CreatedOn { get; set; }
        [DataMember]
        public bool IsDefault { get; set; }
        [DataMember]
        public bool IsEdit { get; set; }
        [DataMember]
        public bool IsDelete { get; set; }
    }
}
