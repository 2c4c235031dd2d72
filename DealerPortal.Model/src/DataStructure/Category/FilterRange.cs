using DealerPortal.Model.Contracts.Category;
using System;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// One range bucket of a facet. StartRange and EndRange are strings, not numbers, so any
    /// numeric comparison needs a parse and must handle empty or malformed text; SortOrder is not
    /// nullable and defaults to zero.
    /// </summary>
    public class FilterRange : IFilterRange
    {
        /// <summary>
        /// Gets or sets FacetRange Id
        /// </summary>
        public int RangeID { get; set; }

        /// <summary>
        /// Gets or sets Website Id
        /// </summary>
        public int WebsiteID { get; set; }

        /// <summary>
        /// Gets or sets CategoryID
        /// </summary>
        public int CategoryID { get; set; }

        /// <summary>
        /// Gets or sets FacetID
        /// </summary>
        public int FacetID { get; set; }

        /// <summary>
        /// Gets or sets Sortorder
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// Gets or sets StartRange
        /// </summary>
        public string StartRange { get; set; }

        /// <summary>
        /// Gets or sets EndRange
        /// </summary>
        public string EndRange { get; set; }

        /// <summary>
        /// Gets or sets Created by 
        /// </summary>
        public int CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets created time
        /// </summary>
        public DateTime CreatedTime { get; set; }

        /// <summary>
        /// Gets or sets modified by 
        /// </summary>
        public int? ModifiedBy { get; set; }

        /// <summary>
        /// Gets or sets modified time
        /// </summary>
        public DateTime? ModifiedTime { get; set; }

    }
}
