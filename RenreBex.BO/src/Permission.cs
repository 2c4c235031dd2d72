/*
 * Builds a Permission from one database row. The CDataRow constructor reads fixed columns by the
 * constants, then checks for optional columns and fills the role id, a single sub-permission and
 * three permission groups only when their columns are present. CanView, CanEdit, CanDelete,
 * CanApprove, IsDisabled and SubPermissions are not read from the row and keep their defaults
 * unless a caller sets them. Every property is a data member, so the whole object, nested groups
 * included, travels through DataContract serialization.
 */
namespace RenreBex.BO
{
    using System;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel;

    /// <summary>
    /// class for permissions
    /// Purpose - This class describes all Permission fields.
    /// </summary>
    [DataContract]
    public class Permission
    {
        /// <summary>
        /// Column keys passed to the CDataRow accessors in the constructor.
        /// </summary>
        public const string PERMISSIONID = "prmid";
        public const string PERMISSIONNAME = "prmname";
        public const string MODIFIEDBYID = "prmmodifiedby";
        public const string CREATEDBYID = "prmcreatedby";
        public const string ISACTIVE = "prmisactive";
        public const string CREATEDON = "prmcreatedon";
        public const string MODIFIEDON = "prmmodifiedon";
        public const string ISASSOCIATED = "prmisassociated";
        public const string ISDISABLED = "prmisdisabled";
        public const string VALUE = "prmvalue";
        public const string PRMDEFAULTPERMISSIONS = "prmdefaultpermissions";

        #region "Constructor"

        /// <summary>
        /// Leaves every flag false, every id 0, and the strings and nested objects null.
        /// </summary>
        public Permission()
        {
        }

        /// <summary>
        /// The same row object is handed on to SubPermission and PermissionGroup, so one row
        /// supplies the permission and its nested parts.
        /// </summary>
        public Permission(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PERMISSIONID);
            Name = cdRow.StringValue(PERMISSIONNAME);
            ModifiedByID = cdRow.IntValue(MODIFIEDBYID);
            CreatedByID = cdRow.IntValue(CREATEDBYID);
            // IsAssociated comes from an int column where any positive value gives true: 1 or 5
            // gives true, while 0 or -1 gives false.
            IsAssociated = (cdRow.IntValue(ISASSOCIATED) > 0 ? true : false);
            // IsActive, by contrast, is read directly through BoolValue.
            IsActive = cdRow.BoolValue(ISACTIVE);
            // Both dates go to nullable DateTime properties through DateTimeValue.
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            // Value is stored as the column's string with no conversion.
            Value = cdRow.StringValue(VALUE);
            Prmdefaultpermissions = cdRow.StringValue(PRMDEFAULTPERMISSIONS);
            
            // Optional columns are tested with Contains first; when there is no RoleId column,
            // RoleID stays 0.
            if (cdRow.Contains("RoleId"))
            {
                RoleID = cdRow.IntValue("RoleId");
            }
            if (cdRow.Contains("sbprmid"))
            {
                // SubPermission reads its own fields from this same row; the SubPermissions array
                // is not filled here.
                SubPermission = new SubPermission(cdRow);
            }
            // SelfAndGroups, AdminAndMasterAdmin and Others test the same column, so either all
            // three are set or none is; each is a separate PermissionGroup built from this one
            // row.
            if (cdRow.Contains("permissionGroupId"))
            {
                SelfAndGroups = new PermissionGroup(cdRow);
            }
            if (cdRow.Contains("permissionGroupId"))
            {
                AdminAndMasterAdmin = new PermissionGroup(cdRow);
            }
            if (cdRow.Contains("permissionGroupId"))
            {
                Others = new PermissionGroup(cdRow);
            }
        }

        #endregion

        /// <summary>
        /// ID Property
        /// </summary>
        [DataMember]
        public  int ID { get; set; }

        /// <summary>
        /// Name Property
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "Permission Name")]
        [DisplayName("Permission Name")] 
        public String Name { get; set; }

        /// <summary>
        /// ModifiedByID Property
        /// </summary>
        [DataMember]
        public  int ModifiedByID { get; set; }

        /// <summary>
        /// ModifiedOn Property
        /// </summary>
        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// CreatedByID Property
        /// </summary>
        [DataMember]
        public  int CreatedByID { get; set; }

        /// <summary>
        /// CreatedOn Property
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// IsActive Property
        /// </summary>
        [DataMember]
        public  bool IsActive { get; set; }
        
        /// <summary>
        /// IsAssociated Property
        /// </summary>
        [DataMember]
        public  bool IsAssociated { get; set; }

        /// <summary>
        /// CanView Property
        /// </summary>
        [DataMember]
        public  bool CanView { get; set; }

        /// <summary>
        /// CanEdit Property
        /// </summary>
        [DataMember]
        public  bool CanEdit { get; set; }

        /// <summary>
        /// CanDelete Property
        /// </summary>
        [DataMember]
        public  bool CanDelete { get; set; }

        /// <summary>
        /// CanApprove Property
        /// </summary>
        [DataMember]
        public bool CanApprove { get; set; }

        /// <summary>
        /// Value property
        /// </summary>
        [DataMember]
        public  string Value { get; set; }

        /// <summary>
        /// IsDisabled property
        /// </summary>
        [DataMember]
        public  bool IsDisabled { get; set; }

        /// <summary>
        /// RoleId Property
        /// </summary>
        [DataMember]
        public  int RoleID { get; set; }

        /// <summary>
        /// 'SubPermissions' Property
        /// </summary>
        [DataMember]
        public SubPermission[] SubPermissions { get; set; }

        /// <summary>
        /// 'SubPermission' Property
        /// </summary>
        [DataMember]
        public SubPermission SubPermission { get; set; }

        /// <summary>
        /// Object 'PermissionGroup'
        /// </summary>
        [DataMember]
        public PermissionGroup SelfAndGroups { get; set; }

        /// <summary>
        /// Object 'PermissionGroup'
        /// </summary>
        [DataMember]
        public PermissionGroup AdminAndMasterAdmin { get; set; }

        /// <summary>
        /// Object 'PermissionGroup'
        /// </summary>
        [DataMember]
        public  PermissionGroup Others { get; set; }

        /// <summary>
        /// Keeps the raw text of the prmdefaultpermissions column; nothing here parses it.
        /// </summary>
        [DataMember]
        public string Prmdefaultpermissions { get; set; }
    }
}
