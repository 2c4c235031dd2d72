/*
 * Serializable assembly id, name and description with a selection flag; IsSelected is false unless
 * set.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    [DataContract]
    public class AssemblyTree
    {
        [DataMember]
        public int AssemblyId { get; set; }
        [DataMember]
        public string AssemblyName { get; set; }
        [DataMember]
        public string AssemblyDescription { get; set; }
        [DataMember]
        public bool IsSelected { get; set; }
    }
}
