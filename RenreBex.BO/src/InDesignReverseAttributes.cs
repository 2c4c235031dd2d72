/*
 * Holds the string attributes of one InDesign element, such as ELEMID, tag, text, the style
 * values, and the linked category, product and attribute ids.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class InDesignReverseAttributes
    {
        public InDesignReverseAttributes()
        {
        }
        /// <summary>
        /// The row constructor reads nothing, so an object built from a row has every property null
        /// until values are set by hand.
        /// </summary>
        public InDesignReverseAttributes(CDataRow cdRow)
        {

        }
        [DataMember]
        public string ELEMID { get; set; }

        [DataMember]
        public string aid_pstyle { get; set; }

        [DataMember]
        public string category_id { get; set; }

        [DataMember]
        public string cotype { get; set; }

        [DataMember]
        public string isModified { get; set; }

        [DataMember]
        public string tag { get; set; }

        [DataMember]
        public string text { get; set; }

        [DataMember]
        public string Attribute_id { get; set; }

        [DataMember]
        public string Attribute_type { get; set; }

        [DataMember]
        public string aid5_cellstyle { get; set; }

        [DataMember]
        public string product_id { get; set; }
    }
}
