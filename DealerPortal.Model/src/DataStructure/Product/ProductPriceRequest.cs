/*
 * Requests a price by product id, catalog item number, quantity (Quanity) and product type.
 */
namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductPriceRequest
    {
        public int ProductId { get; set; }
        public string CatalogItemNo { get; set; }
        public int Quanity { get; set; }
        public int ProductTypeID { get; set; }
    }
}
