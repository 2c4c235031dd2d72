/*
 * Serializable filter name with two string values; ID is nullable, so a missing id travels as
 * null, not zero.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    [DataContract]
    public class CustomFilter
    {
        [DataMember]
        public int? ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value1 { get; set; }
        [DataMember]
        public string Value2 { get; set; }
    }
}
