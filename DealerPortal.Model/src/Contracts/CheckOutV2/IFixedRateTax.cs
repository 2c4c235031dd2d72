/*
 * Declares a single fixed tax amount as a decimal.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IFixedRateTax
    {
        decimal FixedTaxAmount { get; set; }
    }
}
