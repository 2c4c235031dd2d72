using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// The request params a search response echoes in its header.
    /// </summary>
    [DataContract]
    public class Params
    {
    }
}
