/*
 * Serializable wrapper around a single string, GetAllColumn, with no behavior of its own.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class DSAttribute
    {
        [DataMember]
        public string GetAllColumn { get; set; }
    }
}
