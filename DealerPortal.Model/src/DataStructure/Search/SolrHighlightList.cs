/*
 * One highlight entry: a field name and its highlighted value.
 */
using DealerPortal.Model.Contracts.Search;

namespace DealerPortal.Model.Datastructure.Search
{
    public class SolrHighlightList: ISolrHighlightList
    {
        public string HilightFleld { get; set; }
        public string HilightValue { get; set; }
    }
}
