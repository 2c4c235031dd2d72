/*
 * Two enums for scheduled output. Days numbers the weekdays implicitly from Sunday (0) to Saturday
 * (6), the same order and values as System.DayOfWeek, and Schedule gives how often a job repeats,
 * from Onetime (0) to Yearly (5).
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
	[DataContract]
    public enum Days
    {
        [EnumMember]
        Sunday,

        [EnumMember]
		Monday,

		[EnumMember]
		Tuesday,

		[EnumMember]
		Wednessday,

		[EnumMember]
		Thursday,

		[EnumMember]
		Friday,
		
		[EnumMember]
		Saturday
    }

    [DataContract]
    public enum Schedule
    {
        [EnumMember]
        Onetime,

        [EnumMember]
        Everyday,

        [EnumMember]
        Weekly,

        [EnumMember]
        Monthly,

        [EnumMember]
        Quarterly,

        [EnumMember]
        Yearly
    }

}
