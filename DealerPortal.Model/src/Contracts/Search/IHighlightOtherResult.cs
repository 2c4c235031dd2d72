/*
 * Contract for another highlighted search result: display text with its URL.
 */
namespace DealerPortal.Model.Contracts.Search
{
    public interface IHighlightOtherResult
    {
        string Text { get; set; }
        string TextUrl { get; set; }
    }
}
