using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// Same numbers as FacetNumericCondition for the shared conditions, without NOT.
    /// </summary>
    [DataContract]
    public enum FacetDateCondition
    {
        [EnumMember]
        NONE=0,

        [EnumMember]
        EQUALS = 1,

        [EnumMember]
        GREATERTHEN = 2,

        [EnumMember]
        LESSERTHEN = 3,

        [EnumMember]
        BETWEEN = 4,

        /// <summary>
        /// The names the bulk search uses for the members of the same value above; Between is the
        /// one given day.
        /// </summary>
        Between = EQUALS,
        GreaterThanEqual = GREATERTHEN,
        LessThanEqual = LESSERTHEN,
        RANGE = BETWEEN
    }
}
