/*
 * Internal contract pairing a productid with a websiteid, both lower-cased.
 */
namespace DealerPortal.Model.Contracts.Product
{
    interface IProductRefrences
    {
        int productid { get; set; }

        int websiteid { get; set; }
    }
}
