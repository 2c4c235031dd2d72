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
        NOT=5
    }
}
