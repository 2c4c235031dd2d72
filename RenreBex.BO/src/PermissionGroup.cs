using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// What one group of users (self and group, admins, others) may do under a permission.
    /// Its own class rather than Permission: Permission's row constructor builds these groups
    /// from the same row, so a Permission there would build itself again without end.
    /// </summary>
    [DataContract]
    public class PermissionGroup
    {
        public const string PERMISSIONGROUPID = "permissionGroupId";
        public const string CANVIEW = "canView";
        public const string CANEDIT = "canEdit";
        public const string CANDELETE = "canDelete";

        public PermissionGroup()
        {
        }

        public PermissionGroup(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PERMISSIONGROUPID);
            CanView = cdRow.BoolValue(CANVIEW);
            CanEdit = cdRow.BoolValue(CANEDIT);
            CanDelete = cdRow.BoolValue(CANDELETE);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public bool CanView { get; set; }

        [DataMember]
        public bool CanEdit { get; set; }

        [DataMember]
        public bool CanDelete { get; set; }
    }
}
