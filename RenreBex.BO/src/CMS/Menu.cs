/*
 * Represents one menu entry as a WCF data contract, built either through setters or from a
 * CDataRow whose columns are named by the constants. Each entry carries ParentID, Level and
 * ChildMenuCount but holds no list of children, so any nesting has to be rebuilt from those
 * numbers outside this class. The CMSID column here is "CMSID", distinct from Form's "FormCMSID",
 * so a row can supply both keys side by side.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class Menu
    {
        public const string IDS = "ID";
        public const string TITLE = "Title";
        public const string URLS = "URL";
        public const string CMSIDS = "CMSID";
        public const string PARENTID = "ParentID";
        public const string LEVEL = "Level";
        public const string MENUTYPE = "MenuType";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETED = "IsDeleted";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "ModifiedBy";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";
        /// <summary>
        /// The column is named "MenuCount" while the property is ChildMenuCount; keep this key in
        /// step with the row, not with the property name.
        /// </summary>
        public const string CHILDMENUCOUNT = "MenuCount";
        public Menu()
        {

        }

        /// <summary>
        /// Reads every key unconditionally, so a row without a column such as MenuCount gets
        /// whatever CDataRow returns for a missing column.
        /// </summary>
        public Menu(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(IDS);
            this.Title = cdrow.StringValue(TITLE);
            this.URL = cdrow.StringValue(URLS);
            this.CMSID = cdrow.IntValue(CMSIDS);
            // ParentID is a plain int rather than nullable, so a top-level entry cannot be marked
            // with null here; whatever value stands for no parent comes from the data.
            this.ParentID = cdrow.IntValue(PARENTID);
            this.Level = cdrow.IntValue(LEVEL);
            this.MenuType = cdrow.IntValue(MENUTYPE);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.IsDeleted = cdrow.BoolValue(ISDELETED);
            this.CreatedBy = cdrow.IntValue(CREATEDBY);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            this.resultId = cdrow.IntValue(RESULTID);
            this.ChildMenuCount = cdrow.IntValue(CHILDMENUCOUNT);
        }
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string URL { get; set; }

        [DataMember]
        public int CMSID { get; set; }

        [DataMember]
        public int ParentID { get; set; }

        [DataMember]
        public int Level { get; set; }

        [DataMember]
        public int MenuType { get; set; }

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

        [DataMember]
        public int ChildMenuCount { get; set; }
    }
}
