/*
 * Carries one category attribute value as a string or number, with the attribute's name, type id
 * and metadata.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetCategoryAttributesValues_Result
    {
        public string String_Value { get; set; }
        public Nullable<decimal> Numeric_Value { get; set; }
        public int CategoryID { get; set; }
        public string Attributename { get; set; }
        public Nullable<int> AttributeTypeID { get; set; }
        public string MetaData { get; set; }
    }
}
