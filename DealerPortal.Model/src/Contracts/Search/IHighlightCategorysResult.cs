/*
 * Contract for a highlighted category search result: a category name with its URL.
 */
namespace DealerPortal.Model.Contracts.Search
{
    public interface IHighlightCategorysResult
    {
        string CategoryName { get; set; }
        string Url { get; set; }
    }
}
