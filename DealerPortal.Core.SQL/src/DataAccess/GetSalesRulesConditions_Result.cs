/*
 * Carries one condition of a sales rule, tied to it by RuleID, with field, code, name and values
 * strings, an optional attribute id and priority, and audit fields.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetSalesRulesConditions_Result
    {
        public int RuleConditionID { get; set; }
        public int RuleID { get; set; }
        public string ConditionField { get; set; }
        public string ConditionCode { get; set; }
        public string ConditionName { get; set; }
        public string ConditionValues { get; set; }
        /// <summary>
        /// Nullable, so a condition need not point at an attribute.
        /// </summary>
        public Nullable<int> AttributeID { get; set; }
        public Nullable<int> Priority { get; set; }
        public Nullable<System.DateTime> CreatedTime { get; set; }
        public int CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedTime { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
    }
}
