/*
 * A data contract that carries the mail settings of one report (sender, recipients, subject and
 * body), serialized member by member under the property names.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// The mail a report is sent with.
    /// </summary>
    [DataContract]
    public class EmailSetting
    {
        [DataMember]
        public long ID { get; set; }

        /// <summary>
        /// Links the setting to the report it mails; ID is the setting's own key.
        /// </summary>
        [DataMember]
        public long ReportId { get; set; }

        [DataMember]
        public string From { get; set; }

        [DataMember]
        public string To { get; set; }

        [DataMember]
        public string CC { get; set; }

        [DataMember]
        public string BCC { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Body { get; set; }
    }
}
