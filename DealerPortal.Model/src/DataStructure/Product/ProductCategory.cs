/*
 * Wraps the navigation menu entries that make up a product category list.
 */
using DealerPortal.Model.Contracts.Product;
using DealerPortal.Model.Datastructure.Category;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductCategory : IProductCategory
    {
        public List<NavigationMenu> CategoryList { get; set; }
    }
}
