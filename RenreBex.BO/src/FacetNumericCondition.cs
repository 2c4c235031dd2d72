using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// Values match NumericCondition one for one, so a cast between the two keeps the meaning.
    /// </summary>
    [DataContract]
    public enum FacetNumericCondition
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
        /// The names the bulk search uses for the members of the same value above.
        /// </summary>
        Equal = EQUALS,
        GreaterThanEqual = GREATERTHEN,
        LessThanEqual = LESSERTHEN,
        Range = BETWEEN,
        NotEqual = NOT
    }
}
