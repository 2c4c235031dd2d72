using DealerPortal.Model.Contracts.Category;

namespace DealerPortal.Model.Datastructure.Category
{
    /// <summary>
    /// Filter Attributes 
    /// </summary>
    public class CategoryAttributes : ICategoryAttributes
    {
        /// <summary>
        /// Gets or sets category ID
        /// </summary>
        public int CategoryId { get; set; }
        /// <summary>
        /// Gets or sets filter ID
        /// </summary>
        public int AttributeId { get; set; }
        /// <summary>
        /// Gets or sets filter Name
        /// </summary>
        public string AttributeName { get; set; }
        /// <summary>
        /// Gets or sets filter Value
        /// </summary>
        public string StringValue { get; set; }
        /// <summary>
        /// Gets or sets filter Value
        /// </summary>
        public decimal NumericValue { get; set; }
        /// <summary>
        /// Gets or sets meta Data
        /// </summary>
        public string MetaData { get; set; }
        /// <summary>
        /// Gets or sets attribute type ID
        /// </summary>
        public int AttributeTypeId { get; set; }
    }
}
