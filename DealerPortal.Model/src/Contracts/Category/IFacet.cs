/*
 * Declares a facet: one name paired with value-to-count pairs, plus type, filtered flag and
 * optional sort.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Category
{
    public interface IFacet
    {
        KeyValuePair<string, ICollection<KeyValuePair<string, int>>> FacetValues { get; set; }
        int FacetType { get; set; }
        bool IsFiltered { get; set; }
        int? FacetSort { get; set; }
    }
}
