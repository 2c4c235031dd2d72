/*
 * Declares a product's price and its discount, both as decimals.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ICatalogDiscount
    {
        int productId { get; set; }

        decimal Price { get; set; }

        decimal discount { get; set; }
    }
}
