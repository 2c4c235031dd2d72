/*
 * Declares a named group of filter items, whose list is replaced as a whole.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Category
{
    public interface IFilterCategory
    {
        string Name { get; set; }
        List<DealerPortal.Model.Datastructure.Category.FilterItems> Items { get; set; }
    }
}
