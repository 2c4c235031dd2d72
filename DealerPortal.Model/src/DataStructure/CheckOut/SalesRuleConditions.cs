namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;
    using System;

    /// <summary>
    /// One condition of a sales rule, joined to that rule through RuleID.
    /// </summary>
    public class SalesRuleConditions : ISalesRuleConditions
    {
        /// <summary>
        /// Gets or sets the attribute identifier.
        /// </summary>
        /// <value>
        /// The attribute identifier.
        /// </value>
        public int? AttributeID { get; set; }

        /// <summary>
        /// Gets or sets the condition code.
        /// </summary>
        /// <value>
        /// The condition code.
        /// </value>
        public string ConditionCode { get; set; }

        /// <summary>
        /// Gets or sets the condition field.
        /// </summary>
        /// <value>
        /// The condition field.
        /// </value>
        public string ConditionField { get; set; }

        /// <summary>
        /// Gets or sets the name of the condition.
        /// </summary>
        /// <value>
        /// The name of the condition.
        /// </value>
        public string ConditionName { get; set; }

        /// <summary>
        /// Gets or sets the condition values.
        /// </summary>
        /// <value>
        /// The condition values.
        /// </value>
        public string ConditionValues { get; set; }

        /// <summary>
        /// Gets or sets the created by.
        /// </summary>
        /// <value>
        /// The created by.
        /// </value>
        public int CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the created time.
        /// </summary>
        /// <value>
        /// The created time.
        /// </value>
        public DateTime CreatedTime { get; set; }

        /// <summary>
        /// Gets or sets the modified by.
        /// </summary>
        /// <value>
        /// The modified by.
        /// </value>
        public int? ModifiedBy { get; set; }

        /// <summary>
        /// Gets or sets the modified time.
        /// </summary>
        /// <value>
        /// The modified time.
        /// </value>
        public DateTime? ModifiedTime { get; set; }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>
        /// The priority.
        /// </value>
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets the rule condition identifier.
        /// </summary>
        /// <value>
        /// The rule condition identifier.
        /// </value>
        public int RuleConditionID { get; set; }

        /// <summary>
        /// Gets or sets the rule identifier.
        /// </summary>
        /// <value>
        /// The rule identifier.
        /// </value>
        public int RuleID { get; set; }
    }
}
