using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// TEXT is zero and is the default for an unset value.
    /// </summary>
    [DataContract]
    public enum DataType
    {
        [EnumMember]
        TEXT = 0,

        [EnumMember]
        NUMERIC = 1,

        [EnumMember]
        DATE = 2,

        [EnumMember]
        BOOLEAN = 3,

        /// <summary>
        /// The names the product grid filter uses for TEXT and NUMERIC.
        /// </summary>
        varchar = TEXT,
        numeric = NUMERIC
    }
}
