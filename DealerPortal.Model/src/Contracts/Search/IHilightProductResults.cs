/*
 * Contract for a highlighted product search result: catalog item number, image, URL and
 * description.
 */
namespace DealerPortal.Model.Contracts.Search
{
    public interface IHilightProductResults
    {
        string CatalogItemNo { get; set; }
        string ProductImage { get; set; }
        string Url { get; set; }
        string Description { get; set; }
    }
}
