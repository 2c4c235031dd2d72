/*
 * Contracts for search suggestion data: typed lists of highlighted products, categories and other
 * fields, plain string lists, the free search text and a customer Home record.
 */
using DealerPortal.Model.Datastructure.Search;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Search
{
    public interface ISearchSuggestion
    {
        List<HilightProductResults> Products { get; set; }

        List<string> Brands { get; set; }

        List<HighlightCategorysResult> Categorys { get; set; }

        List<HighlightOtherResult> OtherFields { get; set; }

        string FreeSearch { get; set; }

        DealerPortal.Model.Datastructure.Account.Home Customer { get; set; }

        List<string> Description { get; set; }

        List<string> DidYouMean { get; set; }
    }

    /// <summary>
    /// A single highlight entry, pairing a field name with its value.
    /// </summary>
    public interface ISolrHighlightList
    {
        string HilightFleld { get; set; }

        string HilightValue { get; set; }
    }
}
