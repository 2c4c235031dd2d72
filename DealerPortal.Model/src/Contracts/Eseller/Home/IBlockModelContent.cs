/*
 * Contract for one item inside a content block. It is tied to a CMS entry by CmsID and may point
 * at a product or a category.
 */
namespace DealerPortal.Model.Contracts.Eseller.Home
{
    public interface IBlockModelContent
    {
        int Id { get; set; }

        int CmsID { get; set; }

        int SortOrder { get; set; }

        string Title { get; set; }

        /// <summary>
        /// ProductID and CategoryId are nullable, so either reference may be absent.
        /// </summary>
        int? ProductID { get; set; }

        string Images { get; set; }

        int? CategoryId { get; set; }

        /// <summary>
        /// The lower-case price and productCount names stand beside PascalCase members; any binding
        /// by name must match that casing.
        /// </summary>
        decimal price { get; set; }

        int Stock { get; set; }

        string Url { get; set; }

        bool IsActive { get; set; }

        bool IsDeleted { get; set; }

        string Description { get; set; }

        int productCount { get; set; }

        string ProductName { get; set; }

    }
}
