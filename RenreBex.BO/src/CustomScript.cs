/*
 * Names a custom script with a description and URL. It can be filled by hand or from one data row
 * through the id, name, description and url columns.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class CustomScript
    {
        public const string ID = "id";
        public const string NAME = "name";
        public const string DESCRIPTION = "description";
        public const string URL = "url";

        public CustomScript()
        {
        }

        /// <summary>
        /// Each property is read from the column named by its constant, so renaming a constant
        /// changes which column is read.
        /// </summary>
        public CustomScript(CDataRow cdrow)
        {
            Id = cdrow.IntValue(ID);
            Name = cdrow.StringValue(NAME);
            Description = cdrow.StringValue(DESCRIPTION);
            Url = cdrow.StringValue(URL);
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Url { get; set; }
    }
}
