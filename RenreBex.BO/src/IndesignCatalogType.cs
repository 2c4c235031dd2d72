/*
 * Holds one catalog type with its name, active flag, data string and sort order. The row
 * constructor reads the upper-case TYPE columns, which lets it share a joined row with
 * IndesignCatalog.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class IndesignCatalogType
    {
        public const string TYPEID = "TYPEID";
        public const string TYPENAME = "TYPENAME";
        public const string TYPEISACTIVE = "TYPEISACTIVE";
        public const string DATA = "Data";
        public const string SORTORDER = "SortOrder";

        public IndesignCatalogType()
        {
        }

        public IndesignCatalogType(CDataRow cdrow)
        {
            ID = cdrow.IntValue(TYPEID);
            Name = cdrow.StringValue(TYPENAME);
            IsActive = cdrow.BoolValue(TYPEISACTIVE);
            Data = cdrow.StringValue(DATA);
            Sortorder = cdrow.IntValue(SORTORDER);
        }
		
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Not read by the row constructor, so it stays 0 on objects built from a row.
        /// </summary>
        [DataMember]
        public int ResultId { get; set; }

        [DataMember]
        public string Data { get; set; }

        [DataMember]
        public int Sortorder { get; set; }
    }
}
