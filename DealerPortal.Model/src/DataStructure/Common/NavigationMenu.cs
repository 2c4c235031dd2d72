/*
 * Pairs a parent name with an array of Category objects. The array is null until assigned.
 */
using DealerPortal.Model.Contracts.Common;
using DealerPortal.Model.Datastructure.Category;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class NavigationMenu : INavigationMenu
    {        
        public string ParentName { get; set; }
        public Category.Category[] CategoryList { get; set; }
    }
}
