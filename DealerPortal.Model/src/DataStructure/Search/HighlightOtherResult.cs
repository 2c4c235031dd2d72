/*
 * A free-text suggestion paired with its URL.
 */
using DealerPortal.Model.Contracts.Search;

namespace DealerPortal.Model.Datastructure.Search
{
    public class HighlightOtherResult:IHighlightOtherResult
    {
        public string Text { get; set; }
        public string TextUrl { get; set; }
    }
}
