/*
 * Serializable report type with an id, name, sort position, and edit and delete flags that default
 * to false.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
namespace RenreBex.BO.RAA
{
    [DataContract]
    public class ReportType
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int SortOrder { get; set; }
        [DataMember]
        public bool IsEdit { get; set; }
        [DataMember]
        public bool IsDelete { get; set; }
    }
}
