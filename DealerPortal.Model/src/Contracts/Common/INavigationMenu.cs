/*
 * Contract giving a ParentName and an array of concrete Category objects beneath it.
 */
using DealerPortal.Model.Datastructure.Category;

namespace DealerPortal.Model.Contracts.Common
{
    public interface INavigationMenu
    {
        string ParentName { get; set; }
        Datastructure.Category.Category[] CategoryList { get; set; }

    }
}
