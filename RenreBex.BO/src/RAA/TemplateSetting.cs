/*
 * Serializable template record holding an id, name, description and the HTMLFile string, with no
 * behaviour of its own.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace RenreBex.BO.RAA
{
    [DataContract]
    public class TemplateSetting
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string HTMLFile { get; set; }
    }
}
