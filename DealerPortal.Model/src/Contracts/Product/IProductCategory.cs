/*
 * Contract wrapping a list of concrete NavigationMenu entries as CategoryList.
 */
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Category;

namespace DealerPortal.Model.Contracts.Product
{
    public interface IProductCategory
    {
        List<Datastructure.Category.NavigationMenu> CategoryList { get; set; }
    }
}
