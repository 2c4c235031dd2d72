/*
 * Represents one stored configuration setting: its config id and name, data type, name, value,
 * sort order, active and deleted flags, audit stamps and a result id. The row constructor fills
 * all of these from one data row. It reads every column unconditionally, with no Contains checks,
 * so it assigns every property. SiteSettingGroupType builds one from its own joined row when that
 * row carries the ID column; otherwise callers build it empty and set properties.
 */
using System;
using RenreBex.BO;
using RenreBex.Common;


namespace RenreBex.BO.SiteSettings
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Full setting row with type, order, flags and audit fields. It differs from the RenreBex.BO
    /// SiteSetting of the same name.
    /// </summary>
    [DataContract]
    public class SiteSetting
    {
        /// <summary>
        /// These column names have no prefix, unlike the sgt-prefixed group type columns, so a row
        /// joining both can hold each set without name clashes; ID is also the marker column that
        /// SiteSettingGroupType checks.
        /// </summary>
        public const string SITEID = "ID";
        public const string CONFIGID = "ConfigID";
        public const string CONFIGNAME = "ConfigName";
        public const string DATATYPEID = "DataTypeID";
        public const string NAME = "Name";
        public const string VALUE = "Value";
        public const string SORTORDER = "SortOrder";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETED = "IsDeleted";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "ModifiedBy";
        public const string MODIFIEDON = "ModifiedOn";
        /// <summary>
        /// Same column name as SiteSettingGroupType.MODIFIEDUSERGROUP, so in a joined row both
        /// objects read one shared value.
        /// </summary>
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";

        /// <summary>
        /// Leaves every property at its default: zero ids, null strings, false flags and null
        /// dates.
        /// </summary>
        public SiteSetting() { }

        public SiteSetting(CDataRow cdrow)
        {
            ID = cdrow.IntValue(SITEID);
            ConfigID = cdrow.IntValue(CONFIGID);
            ConfigName = cdrow.StringValue(CONFIGNAME);
            DataTypeID = cdrow.IntValue(DATATYPEID);
            Name = cdrow.StringValue(NAME);
            Value = cdrow.StringValue(VALUE);
            SortOrder = cdrow.IntValue(SORTORDER);
            // Both flags come straight from the row; the class does not filter out inactive or
            // deleted settings itself.
            IsActive = cdrow.BoolValue(ISACTIVE);
            IsDeleted = cdrow.BoolValue(ISDELETED);
            CreatedBy = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            resultId = cdrow.IntValue(RESULTID);
        }

        [DataMember]
        public int ID
        {
            get;
            set;
        }

        [DataMember]
        public int ConfigID
        {
            get;
            set;
        }

        /// <summary>
        /// The setting's name as the payment code looks settings up (e.g. "PaymentMethods",
        /// "Username").
        /// </summary>
        [DataMember]
        public string ConfigName
        {
            get;
            set;
        }

        [DataMember]
        public int DataTypeID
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
        public string Value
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

        /// <summary>
        /// Both date properties are DateTime?, so they can hold no date at all.
        /// </summary>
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
        public int resultId
        {
            get;
            set;
        }
    }
}
