/*
 * Declares a link between a category and an attribute, carrying the attribute's name, text value,
 * non-nullable decimal value, metadata and type id.
 */
namespace DealerPortal.Model.Contracts.Category
{
    public interface ICategoryAttributes
    {
        int CategoryId { get; set; }
        int AttributeId { get; set; }
        string AttributeName { get; set; }
        string StringValue { get; set; }
        decimal NumericValue { get; set; }
        string MetaData { get; set; }       
        int AttributeTypeId { get; set; }
    }
}
