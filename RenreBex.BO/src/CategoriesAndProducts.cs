using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// One storefront page of a category: its subcategories, the page of products, the brands
    /// found among them and the total count for paging.
    /// </summary>
    [DataContract]
    public class CategoriesAndProducts
    {
        [DataMember]
        public Category[] Category { get; set; }

        [DataMember]
        public Product[] Products { get; set; }

        [DataMember]
        public List<string> ProductBrand { get; set; }

        [DataMember]
        public PageingSorting PageingSorting { get; set; }

        /// <summary>
        /// Counts every match, not only the products of this page.
        /// </summary>
        [DataMember]
        public int TotalProductCount { get; set; }
    }
}
