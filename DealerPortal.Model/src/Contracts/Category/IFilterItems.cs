/*
 * Declares one filter option with its name, display text, count and selected state.
 */
namespace DealerPortal.Model.Contracts.Category
{
    public interface IFilterItems
    {
        string Name { get; set; }
        bool IsSelected { get; set; }
        int Count { get; set; }
        string DisplayName { get; set; }
    }
}
