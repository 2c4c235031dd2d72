/*
 * Contract for an attribute group type: its name, description, active flag, sort order and audit
 * fields. It owns a list of WebAttributeGroupModel rows, each of which points back through
 * AttributeGroupTypeID.
 */
using DealerPortal.Model.Datastructure.Product;
using System;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Product
{
    public interface IWebAttributeGroupTypeModel
    {
        int ID { get; set; }

        string Name { get; set; }

        /// <summary>
        /// IsActive and SortOrder are nullable, so readers must handle unset values.
        /// </summary>
        bool? IsActive { get; set; }

        int? SortOrder { get; set; }

        int? CreatedBy { get; set; }

        DateTime? CreatedOn { get; set; }

        int? ModifiedBy { get; set; }

        DateTime? ModifiedOn { get; set; }

        string Description { get; set; }

        /// <summary>
        /// The list holds concrete WebAttributeGroupModel objects, not the interface type.
        /// </summary>
        List<WebAttributeGroupModel> WebAttributeGroups { get; set; }
    }
}
