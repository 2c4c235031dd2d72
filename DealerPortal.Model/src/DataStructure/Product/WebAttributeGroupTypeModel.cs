/*
 * Describes an attribute group type with name, description, sort order, active flag and audit
 * fields. It also owns the list of its WebAttributeGroupModel rows.
 */
using System;
using System.Collections.Generic;
using DealerPortal.Model.Contracts.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class WebAttributeGroupTypeModel : IWebAttributeGroupTypeModel
    {
        /// <summary>
        /// Starts WebAttributeGroups as an empty list, so callers can add to it without a null
        /// check. The public setter can still replace it with null.
        /// </summary>
        public WebAttributeGroupTypeModel()
        {
            WebAttributeGroups = new List<WebAttributeGroupModel>();
        }
        public int ID { get; set; }
        public string Name { get; set; }
        public bool? IsActive { get; set; }
        public int? SortOrder { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreatedOn { get; set; }
        public int? ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public string Description { get; set; }
        public List<WebAttributeGroupModel> WebAttributeGroups { get; set; }
    }
}
