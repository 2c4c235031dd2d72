/*
 * Outcome of an operation by implicit numbering: Success (0), Failed (1), Error (2).
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum ResultStatus
    {
        [EnumMember]
        Success,

        [EnumMember]
        Failed,

        [EnumMember]
        Error
    }
}
