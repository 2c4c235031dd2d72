/*
 * Holds a sub-permission's id, name and active flag for data-contract serialization, read from a
 * CDataRow by sbprm-prefixed column names.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace RenreBex.BO
{
    [DataContract]
    public class SubPermission
    {
        #region Constructors
        public SubPermission() { }

        /// <summary>
        /// Reads three columns into the three properties; nothing else in the row is used.
        /// </summary>
        public SubPermission(CDataRow cdRow)
        {
            ID = cdRow.IntValue(SUBPERMISSIONID);
            Name = cdRow.StringValue(SUBPERMISSIONNAME);
            IsActive = cdRow.BoolValue(ISACTIVE);
        }
        #endregion

        #region Fields
        public const string SUBPERMISSIONID = "sbprmid";
        public const string SUBPERMISSIONNAME = "sbprmname";
        public const string ISACTIVE = "sbprmisactive";
        public const string PERMISSIONGROUPTYPEID = "sbPermissionGroupTypeID";
        public const string PERMISSIONTYPENAME = "sbPermissionGroupTypeName";
        #endregion

        #region  properties
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsActive { get; set; }
        #endregion
    }
}
