/*
 * Holds one attribute type row (attribute id, name, type id, type code and data type) as a data
 * contract, filled from a CDataRow by the constants or through the setters.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace RenreBex.BO.DealerPortal
{
    [DataContract]
    public class AttributeType
    {
        public AttributeType()
        {
        }

        /// <summary>
        /// Copies five columns and does not validate AttributeName against its Required attribute.
        /// </summary>
        public AttributeType(CDataRow cdrow)
        {
            AttributeId = cdrow.IntValue(ATTRIID);
            AttributeName = cdrow.StringValue(ATTRINAME);
            AttributeTypeID = cdrow.IntValue(ATTRITYPEID);
            AttributeTypeCode = cdrow.StringValue(ATTRITYPECODE);
            DataType = cdrow.StringValue(DATATYPE);
        }

        public const string ATTRIID = "attriId";
        public const string ATTRINAME = "attriName";
        public const string ATTRITYPEID = "attiTypeId";
        public const string ATTRITYPECODE = "attriTypeCode";
        public const string DATATYPE = "attrDataType";

        [DataMember]
        public int AttributeId { get; set; }


        /// <summary>
        /// Required makes DataAnnotations validation reject a null, empty or whitespace-only name.
        /// Nothing in this class runs that validation itself.
        /// </summary>
        [Required]
        [DataMember]
        public string AttributeName { get; set; }

        [DataMember]
        public int AttributeTypeID { get; set; }

        [DataMember]
        public string AttributeTypeCode { get; set; }

        [DataMember]
        public string DataType { get; set; }
    }

}
