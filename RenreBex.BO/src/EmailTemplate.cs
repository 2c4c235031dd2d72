/*
 * Carries one email template as a data contract, with its type, name, subject, body text and an
 * active flag. The row constructor copies each value from the column named by its constant, and
 * nothing here renders or fills the template.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// EmailTemaplate
    /// </summary>
    [DataContract]
    public class EmailTemplate
    {
        #region Member Variables
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string TemplateType { get; set; }
        [DataMember]
        public string TemplateName { get; set; }
        [DataMember]
        public string TemplateSubject { get; set; }
        [DataMember]
        public string TemplateContent { get; set; }
        [DataMember]
        public bool IsDefault { get; set; }
      
        [DataMember]
        public bool IsActive { get; set; }
        #endregion
        #region Columns
        public const string TEMPLATEID = "templateid";
        public const string TEMPLATETYPE = "templatetype";
        public const string TEMPLATENAME = "templatename";
        public const string TEMPLATESUBJECT = "templatesubject";
        public const string TEMPLATECONTENT = "templatecontent";
        /// <summary>
        /// The active flag is read under exactly this key, tempalteisactive, so the row must use
        /// the same spelling.
        /// </summary>
        public const string TEMPALTEISACTIVE = "tempalteisactive";
        #endregion
        #region Constructor
        public EmailTemplate()
        { }
        /// <summary>
        /// Reads the id, the four text fields and the active flag; each assignment is independent
        /// of the others.
        /// </summary>
        public EmailTemplate(CDataRow cdRow)
        {
            ID = cdRow.IntValue(TEMPLATEID);
            TemplateContent = cdRow.StringValue(TEMPLATECONTENT);
            TemplateType = cdRow.StringValue(TEMPLATETYPE);
            TemplateSubject = cdRow.StringValue(TEMPLATESUBJECT);
            TemplateName = cdRow.StringValue(TEMPLATENAME);
            IsActive = cdRow.BoolValue(TEMPALTEISACTIVE);
        }
        #endregion
    }
}
