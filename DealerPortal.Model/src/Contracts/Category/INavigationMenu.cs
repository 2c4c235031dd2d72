/*
 * Declares a navigation menu node with image, name, encoded url and sort order, nesting child
 * nodes of the same concrete type to form a tree.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Category
{
    public interface INavigationMenu
    {
        int Id { get; set; }
        int ParentCategoryId { get; set; }      
        string Image1 { get; set; }
        string Name { get; set; }
        string EncodedUrl { get; set; }
        int SortOrder { get; set; }
        List<DealerPortal.Model.Datastructure.Category.NavigationMenu> SolrSubCategory { get; set; }
    }
}
