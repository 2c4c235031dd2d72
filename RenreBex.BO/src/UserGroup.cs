/*
 * Data-contract class for one user group, filled either through its setters or from a CDataRow
 * whose column names are the public constants. The row constructor reads each column once through
 * the row's typed accessors, one column per property.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class UserGroup
    {
        /// <summary>
        /// Column names read by the CDataRow constructor; all are lowercase except
        /// MODIFIEDUSERGROUP, which is modifiedUserGroup in mixed case.
        /// </summary>
        public const string USERGROUPID = "usergroupid";
        public const string USERGROUPNAME = "usergroupname";
        public const string ISACTIVE = "isactive";
        public const string ISDELETED = "isdeleted";
        public const string CREATEDBY = "createdby";
        public const string CREATEDON = "createdon";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "modifiedon";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        /// <summary>
        /// Leaves every property at its default: ID and the user ids 0, Name null, both flags false
        /// and both dates null.
        /// </summary>
        public UserGroup() { }

        /// <summary>
        /// Maps one row to the properties: ids and the modifying group through IntValue, the flags
        /// through BoolValue and the two timestamps through DateTimeValue.
        /// </summary>
        public UserGroup(CDataRow cdrow)
        {
            ID = cdrow.IntValue(USERGROUPID);
            Name = cdrow.StringValue(USERGROUPNAME);
            IsActive = cdrow.BoolValue(ISACTIVE);
            IsDeleted = cdrow.BoolValue(ISDELETED);
            CreatedBy = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        /// <summary>
        /// Nullable, so a group built by the parameterless constructor has no creation or
        /// modification time until one is set.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }
    }
}
