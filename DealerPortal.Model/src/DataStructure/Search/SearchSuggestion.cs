/*
 * Search suggestion result built on BaseEntity: brand and description strings, category,
 * other-field and product hits, the free search text and did-you-mean terms.
 */
using DealerPortal.Model.Contracts.Search;
using DealerPortal.Model.DataStructure;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Search
{
    public class SearchSuggestion: BaseEntity, ISearchSuggestion
    {
        public List<string> Brands { get; set; }
        public List<HighlightCategorysResult> Categorys { get; set; }
        /// <summary>
        /// A Home customer object, separate from the inherited CustomerId.
        /// </summary>
        public DealerPortal.Model.Datastructure.Account.Home Customer { get; set; }
        public string FreeSearch { get; set; }
        public List<HighlightOtherResult> OtherFields { get; set; }
        public List<HilightProductResults> Products { get; set; }
        public List<string> Description { get; set; }
        public List<string> DidYouMean { get; set; }
    }
}
