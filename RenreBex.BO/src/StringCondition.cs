using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum StringCondition
    {
        [EnumMember]
        NONE=0,

        [EnumMember]
        LIKE=1,

        [EnumMember]
        EXACT=2,

        [EnumMember]
        NOT=3,

        /// <summary>
        /// The names the product grid filter uses for the members of the same value above.
        /// </summary>
        CONTAINS = LIKE,
        EQUALS = EXACT,
        IS_NOT_IN_LIST = NOT
    }

}
