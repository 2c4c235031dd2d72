/*
 * Serializable description of one attribute: its name, type and code, with AttributeID nullable so
 * the identifier can be absent.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    [DataContract]
    public class AttributeDetails
    {
        [DataMember]
        public int? AttributeID { get; set; }

        [DataMember]
        public string AttributeName { get; set; }

        [DataMember]
        public string AttributeType { get; set; }

        [DataMember]
        public string AttributeCode { get; set; }
    }
}
