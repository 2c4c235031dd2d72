/*
 * Holds one shipping rate as a non-nullable decimal.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class GetProductShipRateAmount_Result
    {
        public decimal Rate { get; set; }
    }
}
