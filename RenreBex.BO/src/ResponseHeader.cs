/*
 * Serializable response header holding an integer status, an integer QTime and a Params value.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class ResponseHeader
    {
        [DataMember]
        public int status { get; set; }
        [DataMember]
        public int QTime { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword params serve as the property name.
        /// </summary>
        [DataMember]
        public Params @params { get; set; }
    }
}
