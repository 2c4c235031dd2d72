/*
 * Holds one home block entry: CMS id, sort order, title, optional product and category links,
 * price, stock, and active and deleted flags.
 */
using DealerPortal.Model.Contracts.Eseller.Home;

namespace DealerPortal.Model.Datastructure.ESeller.Home
{
    public class BlockModelContent : IBlockModelContent
    {        
        public int Id { get; set; }
        public int CmsID { get; set; }
        public int SortOrder { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// ProductID and CategoryId are nullable, so an entry may link to neither. Null is distinct
        /// from 0.
        /// </summary>
        public int? ProductID { get; set; }
        public string Images { get; set; }
        public int? CategoryId { get; set; }
        public decimal price { get; set; }
        public int Stock { get; set; }
        public string Url { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// A separate integer. Nothing ties it to ProductID.
        /// </summary>
        public int productCount { get; set; }
        public string ProductName { get; set; }
    }
}
