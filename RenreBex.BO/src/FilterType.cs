/*
 * Whether a filter applies to a COLUMN (0) or a ROW (1).
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum FilterType
    {
        [EnumMember]
        COLUMN = 0,

        [EnumMember]
        ROW=1
    }
}
