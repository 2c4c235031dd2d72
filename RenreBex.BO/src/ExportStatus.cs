/*
 * State of an export job. Negative values (PAUSED -1, STOPPED -2, ERROR -3) mark every state other
 * than idle, running or completed.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum ExportStatus
    {
        [EnumMember]
        IDLE = 0,

        [EnumMember]
        RUNNING =1,

        [EnumMember]
        PAUSED=-1,

        [EnumMember]
        COMPLETED=2,

        [EnumMember]
        STOPPED = -2,

        [EnumMember]
        ERROR=-3
    }
}
