/*
 * Lists recurrence choices from a single occurrence up to yearly. Onetime is 0, so an unset
 * Schedule field reads as Onetime.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public enum Schedule
    {
        [EnumMember]
        Onetime = 0,
        [EnumMember]
        Everyday = 1,
        [EnumMember]
        Weekly = 2,
        [EnumMember]
        Monthly = 3,
        [EnumMember]
        Quarterly = 4,
        [EnumMember]
        Yearly = 5
    }
}
