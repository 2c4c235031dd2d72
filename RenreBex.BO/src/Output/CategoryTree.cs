using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// One category of the report's category picker, with its subcategories when they are
    /// loaded.
    /// </summary>
    [DataContract]
    public class CategoryTree
    {
        [DataMember]
        public int CategoryId { get; set; }

        [DataMember]
        public string CategoryName { get; set; }

        [DataMember]
        public int? ParentCategoryId { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        /// <summary>
        /// Null unless the whole tree was loaded.
        /// </summary>
        [DataMember]
        public IEnumerable<CategoryTree> SubCategoryTree { get; set; }

        [DataMember]
        public int? SubCatCount { get; set; }
    }
}
