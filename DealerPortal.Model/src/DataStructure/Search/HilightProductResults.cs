/*
 * A product suggestion carrying a catalog item number, description, image and URL for search
 * suggestions.
 */
using DealerPortal.Model.Contracts.Search;

namespace DealerPortal.Model.Datastructure.Search
{
    public class HilightProductResults:IHilightProductResults
    {
        public string CatalogItemNo { get; set; }
        public string Description { get; set; }
        public string ProductImage { get; set; }
        public string Url { get; set; }
    }
}
