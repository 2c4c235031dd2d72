/*
 * Date filter condition; only NONE (0) and BETWEEN (2) exist.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum DateCondition
    {
        [EnumMember]
        NONE = 0,

        [EnumMember]
        BETWEEN = 2
    }
}
