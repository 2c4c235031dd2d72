/*
 * Links a product id to a catalog item number, a product type and an image for a product
 * reference.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductReferencefortab : IProductReferencefortab
    {
        public int Productid { get; set; }
        public string Catalogitemno { get; set; }
        public int ProductTypeID { get; set; }
        public string ProductImage { get; set; }
    }
}
