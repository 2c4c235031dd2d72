using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// A group type of category attributes, with its groups.
    /// </summary>
    [DataContract]
    public class CategoryAttributeGroupType
    {
        public const string GROUPTYPEID = "catgtid";

        public CategoryAttributeGroupType()
        {
        }

        public CategoryAttributeGroupType(CDataRow cdRow)
        {
            GroupTypeID = cdRow.IntValue(GROUPTYPEID);
        }

        [DataMember]
        public int GroupTypeID { get; set; }

        [DataMember]
        public CategoryAttributeGroup[] CategoryAttributeGroups { get; set; }
    }

    /// <summary>
    /// A group of category attributes.
    /// </summary>
    [DataContract]
    public class CategoryAttributeGroup
    {
        [DataMember]
        public CategoryAttributes[] CategoryAttributes { get; set; }
    }
}
