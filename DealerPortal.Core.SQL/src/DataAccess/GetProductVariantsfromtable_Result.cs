/*
 * Carries one product variant as five strings: make, type, model, category and subcategory.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetProductVariantsfromtable_Result
    {
        public string Make { get; set; }
        public string Type { get; set; }
        public string Model { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
    }
}
