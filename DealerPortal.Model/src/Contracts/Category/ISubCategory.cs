/*
 * Declares a subcategory summary with name, counts of products and child categories, level and
 * sort position, images, text, routes, description and meta fields, layout type, an optional
 * out-of-stock flag, HTML and a custom url.
 */
namespace DealerPortal.Model.Contracts.Category
{
    /// <summary>
    /// Has no access modifier, so it is internal to this assembly.
    /// </summary>
    interface ISubCategory
    {
        int Id { get; set; }
        string Name { get; set; }
        int ProductCount { get; set; }
        int CategoryLevel { get; set; }
        int Sort { get; set; }
        string Image { get; set; }
        string ImageText { get; set; }
        string CategoryText { get; set; }
        string CategoryRoutes { get; set; }
        string Description { get; set; }
        int SubCatCount { get; set; }
        int ParentCatId { get; set; }
        string RootCategoryImage { get; set; }
        string Title { get; set; }
        string MetaDescription { get; set; }
        string MetaKeywords { get; set; }
        string CategoryImage2 { get; set; }
        string CategoryImage1 { get; set; }
        int LayoutType { get; set; }
        bool? IsOutStock { get; set; }
        string HTML { get; set; }
        string CustomURL { get; set; }
    }
}
