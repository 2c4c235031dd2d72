/*
 * Format a filter is serialized in: XML (0) or JSON (1).
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum FilterSerialization
    {
        [EnumMember]
        XML=0,
        
        [EnumMember]
        JSON=1
    }
}
