/*
 * Names the weekdays 0 to 6 starting with Sunday, the same numbering as System.DayOfWeek, so a
 * cast between the two through int keeps the same day.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public enum Days
    {
        [EnumMember]
        Sunday = 0,
        [EnumMember]
        Monday = 1,
        [EnumMember]
        Tuesday = 2,
        [EnumMember]
        Wednessday = 3,
        [EnumMember]
        Thursday = 4,
        [EnumMember]
        Friday = 5,
        [EnumMember]
        Saturday = 6
    }
}
