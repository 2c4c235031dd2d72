using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// A report template: its HTML and XSL files and the layouts, inserts and index fields it
    /// offers.
    /// </summary>
    [DataContract]
    public class TemplateSetting
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string HTMLFile { get; set; }

        [DataMember]
        public string XSLFile { get; set; }

        [DataMember]
        public string Layouts { get; set; }

        [DataMember]
        public string Inserts { get; set; }

        [DataMember]
        public string IndexeFiels { get; set; }
    }
}
