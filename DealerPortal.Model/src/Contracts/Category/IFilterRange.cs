/*
 * Declares a range bucket for a facet within a website and category, with start and end bounds
 * held as strings, a sort order and audit fields.
 */
using System;

namespace DealerPortal.Model.Contracts.Category
{
    public interface IFilterRange
    {
        int RangeID { get; set; }     
        
        int WebsiteID { get; set; }

        int CategoryID { get; set; }

        int FacetID { get; set; }

        int SortOrder { get; set; }

        string StartRange { get; set; }

        string EndRange { get; set; }

        int CreatedBy { get; set; }

        DateTime CreatedTime { get; set; }

        int? ModifiedBy { get; set; }

        DateTime? ModifiedTime { get; set; }
    }
}
