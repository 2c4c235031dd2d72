/*
 * Declares a settable attribute record whose value can be held as text or as a nullable decimal,
 * with optional sort order and group type.
 */
using System;

namespace DealerPortal.Model.Contracts.Attribute
{
    public interface IAttribute
    {
        int Id { get; set; }

        string Name { get; set; }

        int? SortOrder { get; set; }

        string StringValue { get; set; }

        decimal? NumericValue { get; set; }

        string MetaData { get; set; }

        string DataType { get; set; }

        string TypeCode { get; set; }

        int? AttributeGroupTypeId { get; set; }
    }
}
