/*
 * Lists the kinds of change an action can make. FINDANDREPLACE, INCREMENT and DECREAMENT are
 * single bits (8, 16, 32), while MOVE's 3 equals ADD | REMOVE.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum ActionType : int
    {
        [EnumMember]
        NONE = 0,

        [EnumMember]
        ADD = 1,

        [EnumMember]
        REMOVE = 2,

        [EnumMember]
        MOVE = 3,

        [EnumMember]
        UPDATE=4,
        
        [EnumMember]
        FINDANDREPLACE = 8,

        [EnumMember]
        INCREMENT = 16,

        [EnumMember]
        DECREAMENT = 32
    }
}
