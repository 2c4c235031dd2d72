/*
 * Contract for one menu entry: Name, Value and an integer SortOrder.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface IMenu
    {

        string Name { get; set; }

        string Value { get; set; }

        int SortOrder { get; set; }

    }
}
