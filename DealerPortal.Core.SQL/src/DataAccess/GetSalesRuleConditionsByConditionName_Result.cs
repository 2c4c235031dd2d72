/*
 * Carries one sales rule condition: its id, field, code, name and values, an optional attribute id
 * and priority, and audit fields.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetSalesRuleConditionsByConditionName_Result
    {
        public int RuleConditionId { get; set; }
        public string ConditionField { get; set; }
        public string ConditionCode { get; set; }
        public string ConditionName { get; set; }
        public string ConditionValues { get; set; }
        public Nullable<int> AttributeId { get; set; }
        public Nullable<int> Priority { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Named ModifiedTime, while creation uses CreatedOn here but CreatedTime in
        /// GetSalesRulesConditions_Result.
        /// </summary>
        public Nullable<System.DateTime> ModifiedTime { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
    }
}
