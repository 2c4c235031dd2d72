using DealerPortal.Model.Contracts.Category;
using System;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// Category listing entry with display, SEO and count data. The counts and ids are plain ints
    /// that default to zero when not loaded, so zero cannot tell an empty category from a missing
    /// value.
    /// </summary>
    public class SubCategory : ISubCategory
    {
        /// <summary>
        /// Gets or sets filter Id
        /// </summary>
        public int Id { get; set; }


        /// <summary>
        /// Gets or sets filter Name
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Gets or sets ProductCount
        /// </summary>
        public int ProductCount { get; set; }


        /// <summary>
        /// Gets or sets Category level
        /// </summary>
        public int CategoryLevel { get; set; }

        /// <summary>
        /// Gets or sets sort
        /// </summary>
        public int Sort { get; set; }


        /// <summary>
        /// Gets or sets Image
        /// </summary>
        public string Image { get; set; }


        /// <summary>
        /// Gets or sets Image Text
        /// </summary>
        public string ImageText { get; set; }


        /// <summary>
        /// Gets or sets Category Text
        /// </summary>
        public string CategoryText { get; set; }


        /// <summary>
        /// Gets or sets Category Routes
        /// </summary>
        public string CategoryRoutes { get; set; }


        /// <summary>
        /// Gets or sets Description
        /// </summary>
        public string Description { get; set; }


        /// <summary>
        /// Gets or sets Sub Category Count
        /// </summary>
        public int SubCatCount { get; set; }

        /// <summary>
        /// Gets or sets Parent Category Id
        /// </summary>
        public int ParentCatId { get; set; }

        /// <summary>
        /// Gets or sets Root Category Image
        /// </summary>
        public string RootCategoryImage { get; set; }


        /// <summary>
        /// Gets or sets Title
        /// </summary>
        public string Title { get; set; }


        /// <summary>
        /// Gets or sets Meta Description
        /// </summary>
        public string MetaDescription { get; set; }


        /// <summary>
        /// Gets or sets Meta Keywords
        /// </summary>
        public string MetaKeywords { get; set; }

        public string CategoryImage2 { get; set; }

        public string CategoryImage1 { get; set; }
        public int LayoutType { get; set; }   
        /// <summary>
        /// Nullable, so three states exist: unknown, in stock and out of stock.
        /// </summary>
        public Boolean? IsOutStock { get; set; }

        /// <summary>
        /// Raw markup text; it is held as given, with no encoding applied here.
        /// </summary>
        public string HTML { get; set; }

        public string CustomURL { get; set; }

    }
}
