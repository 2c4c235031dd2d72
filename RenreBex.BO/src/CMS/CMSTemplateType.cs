/*
 * Carries a CMS template type's id, name and website id as a data contract, read from a CDataRow
 * through the column-name constants or set directly.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class CMSTemplateType
    {
        public CMSTemplateType()
        {
        }

        public CMSTemplateType(CDataRow cdrow)
        {
            Name = cdrow.StringValue(NAME);
            WebsiteId =cdrow.IntValue(WEBSITEID);
            Id = cdrow.IntValue(ID);
        }

        public const string NAME = "name";
        public const string WEBSITEID = "websiteid";
        public const string ID = "id";


        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int WebsiteId { get; set; }
    }

}
