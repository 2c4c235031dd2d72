/*
 * Contract for grid paging and display state: current page, total item count, page size and
 * PageSlide, plus a Sort string. The boolean flags come in pairs, one plain and one with a Bottom
 * suffix. Each flag is a separate property.
 */
namespace DealerPortal.Model.Contracts.CommonGrid
{
    public interface IPaginationInfo
    {
        /// <summary>
        /// The contract does not tie CurrentPage to TotalItemCount or PageSize, so implementers
        /// must keep them consistent.
        /// </summary>
        int CurrentPage { get; set; }

        int TotalItemCount { get; set; }

        int PageSize { get; set; }

        int PageSlide { get; set; }

        bool IsResult { get; set; }

        bool IsResultBottom { get; set; }
            
        bool IsSort { get; set; }

        bool IsSortBottom { get; set; }

        bool IsPage { get; set; }

        bool IsPageBottom  { get; set; }

        bool IsCompare  { get; set; }

        bool IsCompareBottom { get; set; }
            
        string Sort { get; set; }
    }
}
