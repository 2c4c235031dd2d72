using System.Collections.Generic;
using DealerPortal.Model.Contracts.Category;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// Holds one facet as a key with its list of value and count pairs. FacetType defaults nowhere
    /// by itself; DefaultFacetType is only a constant callers may assign, and an unset FacetType
    /// stays zero.
    /// </summary>
    public class Facet : IFacet
    {
        /// <summary>
        /// Default facet type
        /// </summary>
        public const int DefaultFacetType = 1;
        /// <summary>
        /// Gets or sets Facet Sort
        /// </summary>
        public int? FacetSort { get; set; }

        /// <summary>
        /// Gets or sets Facet Type
        /// </summary>
        public int FacetType { get; set; }
        /// <summary>
        /// Gets or sets facet data
        /// </summary> 
        public KeyValuePair<string, ICollection<KeyValuePair<string, int>>> FacetValues { get; set; }

        /// <summary>
        /// Gets the information whether the product list is filtered 
        /// </summary>
        public bool IsFiltered { get; set; }
    }
}
