/*
 * Output format of an export: EXCEL (0) or CSV (1).
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum ExportOutputFileType
    {
        [EnumMember]
        EXCEL=0,

        [EnumMember]
        CSV=1
    }
}
