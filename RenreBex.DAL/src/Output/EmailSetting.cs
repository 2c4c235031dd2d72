/*
 * A plain entity for the mail that sends a generated report; it has the same fields as the BO
 * EmailSetting contract, plus an IsActive flag.
 */
namespace RenreBex.DAL.Output
{
    using System;
    
    /// <summary>
    /// The mail that sends a generated report.
    /// </summary>
    public class EmailSetting
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        /// <summary>
        /// The BO EmailSetting has no IsActive member, so this flag has no place in that contract.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
