/*
 * Carries one attribute group tab row for a website: name, description, active flag, sort order
 * and audit fields.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetAttributeGroupTabs_Result
    {
        public int WebsiteId { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsActive { get; set; }
        /// <summary>
        /// Null when no order is set, so sorting code must decide where such tabs go.
        /// </summary>
        public Nullable<int> SortOrder { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    }
}
