/*
 * Holds a user account (email, password, role, group, active flag and audit data) for
 * data-contract serialization and form validation, read from a CDataRow. When the row has a
 * groupID column, a Groups object is built from the same row. The data annotations govern
 * validation only; the row constructor assigns column values without checking them.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace RenreBex.BO
{
    [DataContract]
    public class User
    {
        #region Constructors
        public User() { }

        /// <summary>
        /// All columns carry a user prefix except isactive, modifiedUserGroup and resultId.
        /// </summary>
        public User(CDataRow cdRow)
        {
            ID = cdRow.IntValue(USERID);
            Name= cdRow.StringValue(NAME);
            EmailID = cdRow.StringValue(EMAILID);
            Password = cdRow.StringValue(PASSWORD);
            RoleID = cdRow.IntValue(ROLEID);
            IsActive = cdRow.BoolValue(ISACTIVE);
            UserGroupID = cdRow.IntValue(GROUPID);
            GroupName = cdRow.StringValue(GROUPNAME);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            // groupID is a different column from usergroupid, which fills UserGroupID; without
            // groupID, Groups stays null.
            if (cdRow.Contains("groupID"))
            {
                this.Groups = new BO.Groups(cdRow);
            }
            Resultid = cdRow.IntValue(RESULTID);
            
        }
        #endregion

        #region Fields
        public const string USERID = "userid";
        public const string NAME = "username";
        public const string EMAILID = "useremailid";
        public const string PASSWORD = "userpassword";
        public const string GROUPID = "usergroupid";
        public const string GROUPNAME = "usergroupname";
        public const string ROLEID = "userroleid";
        public const string ISACTIVE = "isactive";
        public const string CREATEDBY = "usercreatedby";
        public const string CREATEDON = "usercreatedon";
        public const string MODIFIEDBY = "usermodifiedby";
        public const string MODIFIEDON = "usermodifiedon";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";
        #endregion

        #region Properties
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        [Required(ErrorMessage="Email is required")]
        [StringLength(50, MinimumLength = 5)]
        [DisplayName("Email Address")]
        public string EmailID { get; set; }

        /// <summary>
        /// Accepts 1 to 50 characters; an empty string fails both Required and the 1-character
        /// minimum.
        /// </summary>
        [StringLength(50, MinimumLength = 1)]
        [Required(ErrorMessage = "Password is required")]
        [DataMember]
        [DisplayName("Password")]
        public string Password { get; set; }

        /// <summary>
        /// Has no column constant, so the row constructor leaves it null.
        /// </summary>
        [DataMember]
        public string ConfirmPassword { get; set; }

        [DataMember]
        public int UserGroupID { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        /// <summary>
        /// Not set by the row constructor; Role below is likewise not set.
        /// </summary>
        [DataMember]
        public Events[] Events { get; set; }

        [DataMember]
        public int RoleID { get; set; }

        [DataMember]
        [Required]
        public bool IsActive { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public Role Role { get; set; }
        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// Null unless the row has a groupID column.
        /// </summary>
        [DataMember]
        public Groups Groups { get; set; }
        [DataMember]
        public int Resultid { get; set; }
        #endregion
    }
}
