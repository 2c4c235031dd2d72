/*
 * Pairs a product id with a price that may be null.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetPrice_Result
    {
        public int ProductId { get; set; }
        public Nullable<decimal> Price { get; set; }
    }
}
