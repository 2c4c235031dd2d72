using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// Header of a search response: status code, query time and the echoed request params.
    /// </summary>
    [DataContract]
    public class ResponseHeader
    {
        public int status { get; set; }
        public int QTime { get; set; }
        public Params @params { get; set; }
    }
}
