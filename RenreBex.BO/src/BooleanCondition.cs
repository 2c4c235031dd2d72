/*
 * Choice for combining conditions: OR is 0 and AND is 1.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum BooleanCondition
    {
        [EnumMember]
        OR = 0,

        [EnumMember]
        AND = 1,
    }
}
