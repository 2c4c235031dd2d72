using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// One attribute value of a category, in the shape of ProductAttribute; the column names
    /// carry a "c" prefix as the product ones carry "p".
    /// </summary>
    [DataContract]
    public class CategoryAttributes
    {
        public const string CATTRID = "cattributeId";
        public const string CSTRINGVALUE = "cstringValue";
        public const string CNUMERICVALUE = "cnumericValue";
        public const string CDATATYPE = "cdataType";
        public const string CISMULTILINE = "cismultiline";
        public const string CIMAGE = "cimage";

        public CategoryAttributes()
        {
        }

        public CategoryAttributes(CDataRow cdrow)
        {
            Id = cdrow.IntValue(CATTRID);
            StringValue = cdrow.StringValue(CSTRINGVALUE);
            NumericValues = cdrow.StringValue(CNUMERICVALUE);
            DataType = cdrow.StringValue(CDATATYPE);
            IsMultiLine = cdrow.BoolValue(CISMULTILINE);
            Image = cdrow.StringValue(CIMAGE);
        }

        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// "text" values are saved from StringValue, the others from NumericValues.
        /// </summary>
        [DataMember]
        public string DataType { get; set; }

        [DataMember]
        public string StringValue { get; set; }

        [DataMember]
        public string NumericValues { get; set; }

        [DataMember]
        public bool IsMultiLine { get; set; }

        [DataMember]
        public string Image { get; set; }
    }
}
