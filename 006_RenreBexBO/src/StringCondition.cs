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
        NOT=3
    }

}
