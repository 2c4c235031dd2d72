/*
 * Contract for a named attribute group with an optional sort order and its Attribute items.
 */
using DealerPortal.Model.DataStructure.Attribute;
using System;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Product
{
    public interface IAttributeGroup
    {
        int Id { get; set; }

        string GroupName { get; set; }

        /// <summary>
        /// Nullable, so a group may have no sort position.
        /// </summary>
        int? SortOrder { get; set; }

        /// <summary>
        /// The attributes are exposed as IEnumerable, so callers only enumerate them.
        /// </summary>
        IEnumerable<DataStructure.Attribute.Attribute> Attributes { get; set; }
    }
}
