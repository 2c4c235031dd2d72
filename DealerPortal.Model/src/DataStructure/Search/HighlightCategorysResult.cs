/*
 * A category suggestion: the category name and the URL it links to.
 */
using DealerPortal.Model.Contracts.Search;

namespace DealerPortal.Model.Datastructure.Search
{
    public class HighlightCategorysResult: IHighlightCategorysResult
    {
        public string CategoryName { get; set; }
        public string Url { get; set; }
    }
}
