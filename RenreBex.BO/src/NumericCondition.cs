using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum NumericCondition
    {
        [EnumMember]
        NONE=0,

        [EnumMember]
        EQUALS=1,

        [EnumMember]
        GREATERTHEN=2,

        [EnumMember]
        LESSERTHEN=3,

        [EnumMember]
        BETWEEN=4,

        [EnumMember]
        NOT=5,

        /// <summary>
        /// The names the product grid filter uses for the members of the same value above.
        /// </summary>
        GREATER_THAN_OR_EQUAL_TO = GREATERTHEN,
        LESS_THAN_OR_EQUAL_TO = LESSERTHEN,
        IS_NOT_IN_LIST = NOT
    }
}
