/*
 * Names one table by Catalog, Schema and Name, with an IsManual flag; DSConnector holds a list of
 * these.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class DSTable
    {
        [DataMember]
        public string Catalog { get; set; }

        [DataMember]
        public string Schema { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsManual { get; set; }
    }
}
