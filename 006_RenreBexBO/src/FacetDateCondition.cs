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
        BETWEEN = 4
    }
}
