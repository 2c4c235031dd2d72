using DealerPortal.Model.Contracts.Category;
using System;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// Configuration row for one filter on a category of a website. The nullable fields
    /// (AttributeID, IsRange, SortOrder, ModifiedBy, ModifiedTime) may be absent, so callers must
    /// check HasValue before use.
    /// </summary>
    public class Filter : IFilter
    {
        /// <summary>
        /// Gets or sets filter Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets Website Id
        /// </summary>
        public int WebsiteID { get; set; }

        /// <summary>
        /// Gets or sets CategoryID
        /// </summary>
        public int CategoryID { get; set; }

        /// <summary>
        /// Gets or sets Attribute Id
        /// </summary>
        public int? AttributeID { get; set; }
        
        /// <summary>
        /// Gets or sets Attribute Name
        /// </summary>
        public string AttributeName { get; set; }

        /// <summary>
         /// Gets or sets filter Name
        /// </summary>
        public string FacetName { get; set; }

        /// <summary>
         /// Gets or sets filter style
        /// </summary>
        public string FacetStyle { get; set; }

        /// <summary>
         /// Gets or sets is range filter
        /// </summary>
        public bool? IsRange { get; set; }

        /// <summary>
         /// Gets or sets sort order
        /// </summary>
        public int? SortOrder { get; set; }

        /// <summary>
         /// Gets or sets Prefix
        /// </summary>
        public string Prefix { get; set; }

        /// <summary>
         /// Gets or sets Midfix
        /// </summary>
        public string Midfix { get; set; }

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
