/*
 * Declares a filter definition tying a website and category to an optional attribute, with facet
 * name and style, a nullable range flag, sort order, prefix and midfix strings, and audit fields.
 */
using System;

namespace DealerPortal.Model.Contracts.Category
{
    public interface IFilter
    {
        int Id { get; set; }
        int WebsiteID { get; set; }
        int CategoryID { get; set; }
        int? AttributeID { get; set; }
        string AttributeName { get; set; }
        string FacetName { get; set; }
        string FacetStyle { get; set; }
        bool? IsRange { get; set; }
        int? SortOrder { get; set; }
        string Prefix { get; set; }
        string Midfix { get; set; }
        int CreatedBy { get; set; }
        DateTime CreatedTime { get; set; }
        int? ModifiedBy { get; set; }
        Nullable<DateTime>  ModifiedTime { get; set; }

    }
}
