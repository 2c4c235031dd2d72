using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// Which day a report list is read for. No explicit numbers: Today 0, Yesterday 1.
    /// </summary>
    [DataContract]
    public enum ScheduleStatus
    {
        [EnumMember]
        Today,

        [EnumMember]
        Yesterday
    }
}
