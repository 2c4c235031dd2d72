/*
 * Holds one site setting entry as a data contract: its config and data type ids, name, value, sort
 * order, flags and audit data. The row constructor copies every property from a CDataRow by the
 * key constants. It makes no conditional reads and builds no nested objects.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.DealerPortal
{
    [DataContract]
    public class SiteSettingWebsite
    {
        #region Members
        /// <summary>
        /// Most keys are PascalCase, but ID reads "sitesettingID" and the last two read
        /// "modifiedUserGroup" and "resultId". Each constant must match the row's column name as
        /// spelled.
        /// </summary>
        public const string SITEID = "sitesettingID";
        public const string CONFIGID = "ConfigID";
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
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";



        #endregion
        #region Constructor
        public SiteSettingWebsite()
        {
        }

        /// <summary>
        /// Each of the fourteen properties is assigned exactly once from its own key. Adding a
        /// property means adding both a constant and a line here.
        /// </summary>
        public SiteSettingWebsite(CDataRow cdrow)
        {

            ID = cdrow.IntValue(SITEID);
            ConfigID = cdrow.IntValue(CONFIGID);
            DataTypeID = cdrow.IntValue(DATATYPEID);
            Name = cdrow.StringValue(NAME);
            // Value stays a string whatever DataTypeID holds, and nothing here converts it by
            // type.
            Value = cdrow.StringValue(VALUE);
            SortOrder = cdrow.IntValue(SORTORDER);
            // IsActive and IsDeleted are separate flags copied as read; this class does not
            // combine them.
            IsActive = cdrow.BoolValue(ISACTIVE);
            IsDeleted = cdrow.BoolValue(ISDELETED);
            CreatedBy = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            resultId = cdrow.IntValue(RESULTID);
        }

        #endregion

        #region Properties
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int ConfigID { get; set; }
        [DataMember]
        public int DataTypeID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public int SortOrder { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public bool IsDeleted { get; set; }
        [DataMember]
        public int CreatedBy { get; set; }
        [DataMember]
        public DateTime? CreatedOn { get; set; }
        [DataMember]
        public int ModifiedBy { get; set; }
        [DataMember]
        public DateTime? ModifiedOn { get; set; }
        [DataMember]
        public int ModifiedUserGroup { get; set; }
        [DataMember]
        public int resultId { get; set; }
        #endregion
    }
}
