/*
 * Declares a best-seller entry: id, catalog item number, product type id and image.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface IBestSellerProduct
    {
        int id { get; set; }
        string catalogitemno { get; set; }
        int ProductTypeID { get; set; }
        string ProductImage { get; set; }
    }
}
