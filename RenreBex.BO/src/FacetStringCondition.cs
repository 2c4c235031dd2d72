using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// NOT is 3 while STARTWITH is 4, so members are not listed in numeric order; go by the
    /// numbers.
    /// </summary>
    [DataContract]
    public enum FacetStringCondition
    {
        [EnumMember]
        NONE = 0,

        [EnumMember]
        LIKE = 1,

        [EnumMember]
        EXACT = 2,

        [EnumMember]
        STARTWITH = 4,

        [EnumMember]
        ENDWITH = 5,

        [EnumMember]
        BETWEEN = 6,

        [EnumMember]
        NOT = 3,

        /// <summary>
        /// The names the bulk search uses for the members of the same value above.
        /// </summary>
        ContainsIn = LIKE,
        IN = EXACT,
        NotIN = NOT,
        StartsWith = STARTWITH,
        EndsWith = ENDWITH,
        Range = BETWEEN
    }
}
