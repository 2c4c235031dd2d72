/*
 * Groups site settings under a named, ordered group type with active and deleted flags and audit
 * fields. It can carry either a single SiteSetting read from the same row or an array of them. The
 * row constructor reads the sgt-prefixed group columns, then builds a nested SiteSetting only when
 * the row also has the ID column, which is that class's key column. The SiteSettings array is
 * never filled here and stays null until assigned.
 */
using System;
using System.Linq;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BO.SiteSettings
{
    using System.Runtime.Serialization;

    [DataContract]
    public class SiteSettingGroupType
    {
        public const string GROUPTYPEID = "sgtid";
        public const string NAME = "sgtname";
        public const string GROUPDESCRIPTION = "sgtdescription";
        public const string SORTORDER = "sgtsortorder";
        public const string ISACTIVE = "sgtisactive";
        public const string ISDELETED = "sgtisdeleted";
        public const string CREATEDBY = "sgtcreatedby";
        public const string CREATEDON = "sgtcreatedon";
        public const string MODIFIEDBY = "sgtmodifiedby";
        public const string MODIFIEDON = "sgtmodifiedon";
        /// <summary>
        /// Has no sgt prefix: it names the same column as SiteSetting.MODIFIEDUSERGROUP, so in a
        /// joined row the group and its setting get the same value.
        /// </summary>
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";

        public SiteSettingGroupType()
        {

        }

        /// <summary>
        /// The group columns are read unconditionally; only the nested setting is optional.
        /// </summary>
        public SiteSettingGroupType(CDataRow cdRow)
        {
            this.GroupTypeID = cdRow.IntValue(GROUPTYPEID);
            this.Name = cdRow.StringValue(NAME);
            this.GroupDescription = cdRow.StringValue(GROUPDESCRIPTION);
            this.SortOrder = cdRow.IntValue(SORTORDER);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.IsDeleted = cdRow.BoolValue(ISDELETED);
            this.CreatedBy = cdRow.IntValue(CREATEDBY);
            this.CreatedOn = cdRow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            // ID equals SiteSetting.SITEID. When it is present, the nested SiteSetting reads its
            // unprefixed columns from this same row, so one joined row yields one group and
            // setting pair.
            if (cdRow.Contains("ID"))
            {
                this.SiteSetting = new SiteSetting(cdRow);
            }
        }

        [DataMember]
        public int GroupTypeID
        {
            get;
            set;
        }

        [DataMember]
        public string Name
        {
            get;
            set;
        }

        [DataMember]
        public string GroupDescription
        {
            get;
            set;
        }

        [DataMember]
        public int SortOrder
        {
            get;
            set;
        }

        [DataMember]
        public bool IsActive
        {
            get;
            set;
        }

        [DataMember]
        public bool IsDeleted
        {
            get;
            set;
        }

        [DataMember]
        public int CreatedBy
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? CreatedOn
        {
            get;
            set;
        }

        [DataMember]
        public int ModifiedBy
        {
            get;
            set;
        }

        [DataMember]
        public DateTime? ModifiedOn
        {
            get;
            set;
        }

        [DataMember]
        public int ModifiedUserGroup
        {
            get;
            set;
        }

        [DataMember]
        public SiteSetting SiteSetting
        {
            get;
            set;
        }

        /// <summary>
        /// Left null by both constructors, so the caller must assign it.
        /// </summary>
        [DataMember]
        public SiteSetting[] SiteSettings
        {
            get;
            set;
        }
    }
}
