/*
 * Joins filter conditions: NONE (0), AND (1), OR (2); unlike BooleanCondition, OR is 2 here.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum LogicalConjection
    {
        [EnumMember]
        NONE = 0,

        [EnumMember]
        AND = 1,

        [EnumMember]
        OR = 2
    }
}
