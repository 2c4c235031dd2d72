/*
 * Declares one condition of a sales rule: the field, code, name and values tested, an optional
 * attribute id, a priority, and creation and optional modification audit fields.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface ISalesRuleConditions
    {
        int RuleConditionID { get; set; }

        int RuleID { get; set; }

        string ConditionField { get; set; }

        String ConditionCode { get; set; }

        String ConditionName { get; set; }

        String ConditionValues { get; set; }

        int? AttributeID { get; set; }

        int Priority { get; set; }

        DateTime CreatedTime { get; set; }

        int CreatedBy { get; set; }

        DateTime? ModifiedTime { get; set; }

        int? ModifiedBy { get; set; }
    }
}
