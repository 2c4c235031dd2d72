/*
 * Represents a CMS form record as a WCF data contract, filled either through its property setters
 * or by copying named columns out of a CDataRow. The string constants are the column keys that the
 * row constructor reads. Information reuses CMSIDS to decide whether a row carries form columns,
 * so these constants must stay in step with the columns the row actually holds.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class Form
    {
        /// <summary>
        /// This key differs from Menu's "CMSID". Information checks for this exact key before it
        /// builds a nested Form, so renaming it also changes that check.
        /// </summary>
        public const string CMSIDS = "FormCMSID";
        public const string SENDMAIL = "SendMail";
        public const string MESSAGE = "Message";
        public const string HTMLL = "HTML";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETED = "IsDeleted";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "ModifiedBy";
        public const string MODIFIEDON = "ModifiedOn";
        /// <summary>
        /// These two keys are camelCase, unlike the rest, and must match the column names exactly
        /// as the row carries them.
        /// </summary>
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";
        public Form()
        {

        }

        /// <summary>
        /// Copies each column by its constant key, with CMSID coming from the FormCMSID column.
        /// What the CDataRow getters return for a missing or null column is decided by CDataRow,
        /// not here.
        /// </summary>
        public Form(CDataRow cdrow)
        {
            this.CMSID = cdrow.IntValue(CMSIDS);
            this.SendMail = cdrow.StringValue(SENDMAIL);
            this.Message = cdrow.StringValue(MESSAGE);
            this.HTML = cdrow.StringValue(HTMLL);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.IsDeleted = cdrow.BoolValue(ISDELETED);
            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            this.resultId = cdrow.IntValue(RESULTID);
        }
        [DataMember]
        public int CMSID { get; set; }

        [DataMember]
        public string SendMail { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string HTML { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public Nullable<DateTime> ModifiedOn { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public int resultId { get; set; }
    }
}
