/*
 * Contract for a product price tied to a website, product and customer id.
 */
namespace DealerPortal.Model.Datastructure
{
    public interface IPrice
    {
        int WebsiteId { get; set; }

        int ProductId { get; set; }

        int CustomerId { get; set; }

        decimal ProductPrice { get; set; }
    }
}
