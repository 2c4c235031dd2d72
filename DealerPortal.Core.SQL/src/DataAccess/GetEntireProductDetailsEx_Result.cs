/*
 * Has the same columns as GetEntireProductDetails_Result, except ID is nullable and IsActive is a
 * nullable int, not a nullable bool, so the two types are not interchangeable.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetEntireProductDetailsEx_Result
    {
        public Nullable<int> ID { get; set; }
        public string CataLogItemNo { get; set; }
        public Nullable<int> ProductTypeID { get; set; }
        public Nullable<int> IsActive { get; set; }
        public int AttributeID { get; set; }
        public string Name { get; set; }
        public string String_Value { get; set; }
        public Nullable<decimal> Numeric_Value { get; set; }
        public string DataType { get; set; }
    }
}
