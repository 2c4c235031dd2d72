/*
 * Carries one attribute within a group tab of an item: group id and name, then optional attribute
 * id, name, type id, string or numeric value and metadata.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetItemAttributeGroupTabs1_Result
    {
        public int groupId { get; set; }
        public string groupName { get; set; }
        public Nullable<int> attributeId { get; set; }
        public string attributeName { get; set; }
        public Nullable<int> attributeTypeId { get; set; }
        public string stringValue { get; set; }
        public Nullable<decimal> numericValue { get; set; }
        public string MetaData { get; set; }
    }
}
