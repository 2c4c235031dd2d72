/*
 * Holds a shipping amount and a handling amount, each a nullable decimal.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetShipAmount_Result
    {
        public Nullable<decimal> ShipAmount { get; set; }
        public Nullable<decimal> HandlingAmount { get; set; }
    }
}
