/*
 * Contract linking an attribute to an attribute group type, with sort order and audit fields.
 */
using System;

namespace DealerPortal.Model.Contracts.Product
{
    public interface IWebAttributeGroupModel
    {
        int ID { get; set; }

        /// <summary>
        /// Every member except ID is nullable, so a row may leave the group type, attribute, active
        /// flag, sort order or audit values unset.
        /// </summary>
        int? AttributeGroupTypeID { get; set; }

        int? AttributeID { get; set; }

        /// <summary>
        /// A null IsActive is distinct from false.
        /// </summary>
        bool? IsActive { get; set; }

        int? SortOrder { get; set; }

        int? CreatedBy { get; set; }

        DateTime? CreatedOn { get; set; }

        int? ModifiedBy { get; set; }

        DateTime? ModifiedOn { get; set; }
    }
}
