/*
 * Describes one named attribute with an optional sort position. Its value can be held as text in
 * StringValue or as a nullable number in NumericValue, next to the DataType, TypeCode and MetaData
 * strings.
 */
using DealerPortal.Model.Contracts.Attribute;

namespace DealerPortal.Model.DataStructure.Attribute
{
    public class Attribute: IAttribute
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? SortOrder { get; set; }
        public string StringValue { get; set; }
        public decimal? NumericValue { get; set; }
        public string MetaData { get; set; }
        public string DataType { get; set; }
        public string TypeCode { get; set; }
        public int? AttributeGroupTypeId { get;set; }
    }
}
