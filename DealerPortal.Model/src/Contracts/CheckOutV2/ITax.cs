/*
 * Declares tax on shipping and tax on handling as separate decimals.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ITax
    {
        decimal ShippingTaxAmount { get; set; }

        decimal HandlingTaxAmount { get; set; }
    }
}
