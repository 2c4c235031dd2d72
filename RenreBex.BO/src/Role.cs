/*
 * Represents a user role, read from a CDataRow by column keys that mostly carry a Role prefix so
 * they stay distinct from other entities' columns in a joined row. Permissions is not read from
 * the row and must be set by the caller.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    public class Role
    {
        public const string ROLEID = "RoleId";
        public const string ROLENAME = "RoleName";
        public const string MODIFIEDBYID = "RoleModifiedByID";
        public const string CREATEDBYID = "RoleCreatedByID";
        public const string ISACTIVE = "RoleIsActive";
        public const string CREATEDON = "RoleCreatedOn";
        public const string MODIFIEDON = "RoleModifiedOn";
        /// <summary>
        /// Unlike the other keys, this one has no Role prefix and equals Product.MODIFIEDUSERGROUP,
        /// so in a row carrying both, each object reads the same column.
        /// </summary>
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string SELECTEDPERMISNROLEID = "Selectedpermisnroleid";
        public const string PARENTPERMISSIONVALUE = "ParentPermissionValue";

        public Role() { }

        public Role(CDataRow cdRow)
        {
            this.ID = cdRow.IntValue(ROLEID);
            this.Name = cdRow.StringValue(ROLENAME);
            this.ModifiedByID = cdRow.IntValue(MODIFIEDBYID);
            this.CreatedByID = cdRow.IntValue(CREATEDBYID);
            this.IsActive = cdRow.BoolValue(ISACTIVE);
            this.CreatedOn = cdRow.DateTimeValue(CREATEDON);
            this.ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            // Selectedpermisnroleid is an int and ParentPermissionValue is a string; both are
            // copied straight from their columns with no link to Permissions.
            this.Selectedpermisnroleid = cdRow.IntValue(SELECTEDPERMISNROLEID);
            this.ParentPermissionValue = cdRow.StringValue(PARENTPERMISSIONVALUE);
        }

        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Required flags an empty Name during validation; ErrorMessage holds only the label text.
        /// </summary>
        [Required(ErrorMessage = "Role Name")]
        [DisplayName("Role Name")]
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int ModifiedByID { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int CreatedByID { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public Permission[] Permissions { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }
        [DataMember]
        public int Selectedpermisnroleid { get; set; }
        [DataMember]
        public string ParentPermissionValue { get; set; }
    }
}
