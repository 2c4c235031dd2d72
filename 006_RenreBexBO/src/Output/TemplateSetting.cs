using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// One output template as the report module lists it: its name, description, the generated
    /// HTML and XSL file names, and the layouts, inserts and index fields chosen for it.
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
