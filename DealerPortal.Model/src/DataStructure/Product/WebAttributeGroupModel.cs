/*
 * Holds one row pairing an attribute with an attribute group type, with sort order, active flag
 * and audit fields. Every field except ID is nullable, so unset values stay null.
 */
using System;
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class WebAttributeGroupModel : IWebAttributeGroupModel
    {
        public int ID { get; set; }
        public int? AttributeGroupTypeID { get; set; }
        public int? AttributeID { get; set; }
        public bool? IsActive { get; set; }
        public int? SortOrder { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
