/*
 * Pairs a post type category's id and name, read from the row's id and name columns or set
 * directly, for the PostTypeCategories arrays of Post and PostType.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class PostTypeCategories
    {
        public PostTypeCategories()
        {
        }

        public PostTypeCategories(CDataRow cdrow)
        {

            Id = cdrow.IntValue(ID);
            Name = cdrow.StringValue(NAME);

        }

        public const string ID = "id";
        public const string NAME = "name";


        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
