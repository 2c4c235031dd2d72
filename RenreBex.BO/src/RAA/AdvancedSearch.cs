/*
 * A serializable record of a search source: an ID and Name, plus the DBType, Schema and TableName
 * it points to. There is no row constructor.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.RAA
{
    [DataContract]
    public class AdvancedSearch
    {
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DBType { get; set; }

        [DataMember]
        public string Schema { get; set; }

        [DataMember]
        public string TableName { get; set; }
    }
}
