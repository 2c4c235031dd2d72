using DealerPortal.Model.Contracts.Category;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// Menu node for category navigation. SolrSubCategory nests the same type, so a menu tree can
    /// be any depth; it stays null unless filled, and CustomURL and SolrSubCategory are filled only
    /// from Solr.
    /// </summary>
    public class NavigationMenu : INavigationMenu
    {
        /// <summary>
         /// Gets or sets Id
        /// </summary>    
        public int Id { get; set; }

        /// <summary>
         /// Gets or sets ParentCategoryId
        /// </summary>   
        public int ParentCategoryId { get; set; }

        /// <summary>
         /// Gets or sets Image1
        /// </summary>  
        public string Image1 { get; set; }

        /// <summary>
         /// Gets or sets Name
        /// </summary>  
        public string Name { get; set; }

        /// <summary>
         /// Gets or sets EncodedUrl
        /// </summary>  
        public string EncodedUrl { get; set; }

        /// <summary>
         /// sort order
        /// </summary>  
        public int SortOrder { get; set; }

        /// <summary>
         /// only for solr
        /// </summary>  
        public string CustomURL { get; set; }

        /// <summary>
         /// only for solr
        /// </summary>  
        public List<NavigationMenu> SolrSubCategory { get; set; }
    }
}
