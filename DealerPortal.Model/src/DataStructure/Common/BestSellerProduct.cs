/*
 * Describes one best-seller entry by id, catalog item number, product type and image string.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class BestSellerProduct : IBestSellerProduct
    {
        public int id { get; set; }        
        public string catalogitemno { get; set; }
        public int ProductTypeID { get; set; }
        public string ProductImage { get; set; }
    }
}
