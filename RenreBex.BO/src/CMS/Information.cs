/*
 * Represents a CMS page, together with its content, menu, form and email template, as one WCF data
 * contract. The row constructor copies the page columns from a CDataRow. When that same row also
 * holds form or template columns, it builds the nested Form and EmailTemplate from it, so one
 * joined row yields the page with those parts attached. That constructor never sets Content,
 * ContentSlider, Menu or ContentPost, so they stay null until a caller assigns them.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class Information
    {
        /// <summary>
        /// The page key is stored in the ID property; there is no property named PageID.
        /// </summary>
        public const string PAGEID = "PageID";
        public const string NAME = "Name";
        public const string CONTENTTYPEID = "ContentTypeID";
        public const string DATATYPEID = "DataTypeID";
        public const string TITLE = "Title";
        public const string DESCRIPTION = "Description";
        public const string URL = "Url";
        public const string VALUE = "Value";
        /// <summary>
        /// Read as an int, unlike the text-valued keys around it.
        /// </summary>
        public const string TEMPLATE = "Template";
        public const string TEMPLATETYPEID = "TemplateTypeID";
        public const string SORTORDER = "SortOrder";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETED = "IsDeleted";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "ModifiedBy";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";

        public Information()
        {

        }

        /// <summary>
        /// Reads every page column unconditionally, then adds each nested object only when its
        /// marker column exists in the row.
        /// </summary>
        public Information(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(PAGEID);
            this.Name = cdrow.StringValue(NAME);
            this.ContentTypeID = cdrow.IntValue(CONTENTTYPEID);
            this.DataTypeID = cdrow.IntValue(DATATYPEID);
            this.Title = cdrow.StringValue(TITLE);
            this.Description = cdrow.StringValue(DESCRIPTION);
            this.Url = cdrow.StringValue(URL);
            this.Value = cdrow.StringValue(VALUE);
            this.Template = cdrow.IntValue(TEMPLATE);
            this.TemplateTypeID = cdrow.IntValue(TEMPLATETYPEID);
            this.SortOrder = cdrow.IntValue(SORTORDER);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.IsDeleted = cdrow.BoolValue(ISDELETED);
            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            this.resultId = cdrow.IntValue(RESULTID);
            // The presence of FormCMSID marks a row joined with form data. Form's constructor then
            // reads from this same row, including the shared IsActive, IsDeleted and audit keys,
            // so the form gets the same values for those columns as the page does.
            if (cdrow.Contains(Form.CMSIDS))
            {
                this.Form = new Form(cdrow);
            }
            // This literal lowercase key is the marker for template columns; without it,
            // TemplateDetails stays null.
            if (cdrow.Contains("templateid"))
            {
                this.TemplateDetails = new EmailTemplate(cdrow);
            }
        }
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int ContentTypeID { get; set; }

        [DataMember]
        public int DataTypeID { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public int Template { get; set; }

        [DataMember]
        public int TemplateTypeID { get; set; }

        [DataMember]
        public int SortOrder { get; set; }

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

        /// <summary>
        /// Not read from the row; this and the remaining Content and Menu properties must be
        /// assigned by the caller.
        /// </summary>
        [DataMember]
        public Content Content { get; set; }

        [DataMember]
        public Content[] ContentSlider { get; set; }

        [DataMember]
        public Menu Menu { get; set; }

        [DataMember]
        public Form Form { get; set; }

        [DataMember]
        public EmailTemplate TemplateDetails { get; set; }

        [DataMember]
        public Content[] ContentPost { get; set; }
    }
}
