/*
 * Holds one CMS template's thumbnail, template type text, HTML and website id as a data contract.
 * The values come from a CDataRow, using the column-name constants below, or are set through the
 * properties after the parameterless constructor.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace RenreBex.BO.CMS
{
    [DataContract]
    public class CMSTemplate
    {
        public CMSTemplate()
        {
        }

        /// <summary>
        /// Copies the four columns by the names in the constants and does not check first whether
        /// the row has each column.
        /// </summary>
        public CMSTemplate(CDataRow cdrow)
        {
            Thumbnail = cdrow.StringValue(THUMBNAIL);
            TemplateType = cdrow.StringValue(TEMPLATETYPE);
            Html =cdrow.StringValue(HTML);
            WebsiteId = cdrow.IntValue(WEBSITEID);
        }

        public const string THUMBNAIL = "thumbnail";
        public const string TEMPLATETYPE = "templatetype";
        public const string HTML = "html";
        public const string WEBSITEID = "websiteid";

        [DataMember]
        public string Thumbnail { get; set; }

        [DataMember]
        public string TemplateType { get; set; }
        
        [DataMember]
        public string Html { get; set; }

        [DataMember]
        public int WebsiteId { get; set; }

    }

}
