/*
 * Pairs a product id with a website id, both as lower-case properties.
 */
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductRefrences: IProductRefrences
    {
        public int productid
        {
            get; set;
        }

        public int websiteid
        {
            get; set;
        }
    }
}
