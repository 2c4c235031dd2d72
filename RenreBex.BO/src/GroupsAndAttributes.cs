/*
 * Bundles the product attributes and the attribute groups into one serializable contract, so both
 * arrays travel together in one message.
 */
#region Using Directives


using System.Runtime.Serialization;

#endregion

namespace RenreBex.BO
{
    [DataContract]
    public class GroupsAndAttributes
    {
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }

        [DataMember]
        public AttributeGroup[] AttributeGroups { get; set; }
    }
}
