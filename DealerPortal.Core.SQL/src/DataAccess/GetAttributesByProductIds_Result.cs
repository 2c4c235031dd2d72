/*
 * Carries one product attribute row with display and attribute names and a value held either as a
 * string or as a nullable decimal.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetAttributesByProductIds_Result
    {
        public int ProductId { get; set; }
        public int AttributeId { get; set; }
        public string DisplayName { get; set; }
        public string AttributeName { get; set; }
        public string AttributeStringValue { get; set; }
        public Nullable<decimal> AttributeNumericValue { get; set; }
    }
}
