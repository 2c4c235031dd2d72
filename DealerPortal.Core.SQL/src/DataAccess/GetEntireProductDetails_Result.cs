/*
 * Carries a product's id, catalog item number, type id and nullable active flag, together with one
 * attribute's id, name, string or numeric value and data type.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetEntireProductDetails_Result
    {
        public int ID { get; set; }
        public string CataLogItemNo { get; set; }
        public Nullable<int> ProductTypeID { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public int AttributeID { get; set; }
        public string Name { get; set; }
        public string String_Value { get; set; }
        public Nullable<decimal> Numeric_Value { get; set; }
        public string DataType { get; set; }
    }
}
