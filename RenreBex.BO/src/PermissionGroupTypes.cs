using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// A permission group type of a module, as listed for the role screens.
    /// </summary>
    [DataContract]
    public class PermissionGroupTypes
    {
        public const string PERMISSIONGROUPTYPEID = "pgtid";
        public const string PERMISSIONGROUPTYPENAME = "pgtname";

        public PermissionGroupTypes()
        {
        }

        public PermissionGroupTypes(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PERMISSIONGROUPTYPEID);
            Name = cdRow.StringValue(PERMISSIONGROUPTYPENAME);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
