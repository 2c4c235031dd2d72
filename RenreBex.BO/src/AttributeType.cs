/*
 * Names an attribute together with its type id, type code and data type text, filled either empty
 * or from a CDataRow. AttributeName is marked Required for DataAnnotations validation.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class AttributeType
    {
        public const string ATTRIID = "attriId";
        public const string ATTRINAME = "attriName";
        /// <summary>
        /// The key string is spelled differently from the constant's name. The row lookup uses the
        /// string as written.
        /// </summary>
        public const string ATTRITYPEID = "attiTypeId";
        public const string ATTRITYPECODE = "attriTypeCode";
        public const string DATATYPE = "attrDataType";

        public AttributeType()
        {

        }
        /// <summary>
        /// Reads the five columns directly, with no presence checks.
        /// </summary>
        public AttributeType(CDataRow cdrow)
        {
            this.AttributeId = cdrow.IntValue(ATTRIID);
            this.AttributeName = cdrow.StringValue(ATTRINAME);
            this.AttributeTypeID = cdrow.IntValue(ATTRITYPEID);
            this.AttributeTypeCode = cdrow.StringValue(ATTRITYPECODE);
            this.DataType = cdrow.StringValue(DATATYPE);
        }

        [DataMember]
        public int AttributeId { get; set; }

        [DataMember]
        [Required]
        public string AttributeName { get; set; }

        [DataMember]
        public int  AttributeTypeID { get; set; }

        [DataMember]
        public string AttributeTypeCode { get; set; }

        /// <summary>
        /// A string read from attrDataType. Nothing here interprets it.
        /// </summary>
        [DataMember]
        public string DataType { get; set; }
    }
}
