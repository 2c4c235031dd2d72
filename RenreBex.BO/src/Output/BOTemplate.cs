/*
 * Serializable pair of a long ID and a Name for a template.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    [DataContract]
    public class BOTemplate
    {
        [DataMember]
        public long ID { get; set; }


        [DataMember]
        public string Name { get; set; }
    }
}
