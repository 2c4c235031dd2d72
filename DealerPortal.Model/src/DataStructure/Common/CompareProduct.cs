/*
 * Holds one product's values for a comparison: identifiers, title, brand, prices, link and images,
 * with plain setters and no logic.
 */
using DealerPortal.Model.Contracts.Common;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Common
{    
    public class CompareProduct : ICompareProduct
    {        
        public int ProductId { get; set; }        
        public int CategoryId { get; set; }
        public string ImagePath { get; set; }
        public string CatalogItemNo { get; set; }
        public string Title { get; set; }
        public string Brand { get; set; }
        public string RefNo { get; set; }
        public bool IsProduct { get; set; }
        public decimal Price { get; set; }
        public string ProductUrl { get; set; }
        /// <summary>
        /// DisplayPrice and IsCatalogPrice are plain flags. Nothing here applies them to Price or
        /// DiscountPrice.
        /// </summary>
        public bool DisplayPrice { get; set; }
        public decimal DiscountPrice { get; set; }
        public bool IsCatalogPrice { get; set; }
        /// <summary>
        /// A sequence of image strings, kept apart from the single ImagePath. It is null until set.
        /// </summary>
        public IEnumerable<string> Image { get; set; }
    }
}
