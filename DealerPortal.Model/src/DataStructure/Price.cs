/*
 * Stores a product price together with the website, product and customer ids it belongs to.
 */
using DealerPortal.Model.Contracts;

namespace DealerPortal.Model.Datastructure
{
    public class Price: IPrice
    {
        public int WebsiteId { get; set; }
        public int ProductId { get; set; }
        public int CustomerId { get; set; }
        public decimal ProductPrice { get; set; }
    }
}
