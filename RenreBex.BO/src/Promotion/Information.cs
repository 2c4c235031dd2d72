using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.Promotion
{
    /// <summary>
    /// This describes the Rule Information object properties.
    /// </summary>
    [DataContract]
    public class Information
    {
        /// <summary>
        /// Column names for a rule row; this one row can also carry action and customer group
        /// columns, which the constructor turns into nested objects.
        /// </summary>
        public const string RULEID = "ruleID";
        public const string RULENAME = "ruleName";
        public const string DESCRIPTION = "description";
        public const string ISACTIVE = "isactive";
        public const string ISCOUPONCODEAVALIABLE = "iscouponcodeavailable";
        public const string COUPONCODE = "couponcode";
        public const string USERPERCOUPON = "userpercoupon";
        public const string USERPERCUSTOMER = "userpercustomer";
        public const string FROMDATE = "fromdate";
        public const string TODATE = "todate";
        public const string OTHERCONDITION = "othercondition";
        public const string OTHERCONDITIONVALUE = "otherconditionvalue";
        public const string PRIORITY = "priority";
        public const string ISDELETE = "isdelete";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";

        /// <summary>
        /// Initializes a new instance of the <see cref="Information"/> class.
        /// </summary>
        public Information()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Information"/> class.
        /// </summary>
        /// <param name="cdRow">The data row.</param>
        public Information(CDataRow cdRow)
        {
            // Use limits per coupon and per customer are kept as text as stored, while the actual
            // use counts further down are ints filled elsewhere.
            this.ID = cdRow.IntValue(RULEID);
            this.Name = cdRow.StringValue(RULENAME);
            this.Description = cdRow.StringValue(DESCRIPTION);
            this.IsCouponAvailable = cdRow.BoolValue(ISCOUPONCODEAVALIABLE);
            this.CouponCode = cdRow.StringValue(COUPONCODE);
            this.UsesPerCoupon = cdRow.StringValue(USERPERCOUPON);
            this.UsesPerCustomer = cdRow.StringValue(USERPERCUSTOMER);
            // From and To are nullable, so a rule may have no start or end date.
            this.From = cdRow.DateTimeValue(FROMDATE);
            this.To = cdRow.DateTimeValue(TODATE);
            this.OtherCondition = cdRow.StringValue(OTHERCONDITION);
            this.OtherConditionValue = cdRow.BoolValue(OTHERCONDITIONVALUE);
            this.Priority = cdRow.IntValue(PRIORITY);
            this.IsDeleted = cdRow.BoolValue(ISDELETE);
            this.ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            this.ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            this.resultId = cdRow.IntValue(RESULTID);

            // The action is built only when the row carries "ActionID"; otherwise Action stays
            // null. Action itself reads its type from the same row.
            if (cdRow.Contains("ActionID"))
            {
                this.Action = new Action(cdRow);
            }

            // The customer group is built only when the row carries "groupID"; otherwise
            // CustomerGroup stays null.
            if (cdRow.Contains("groupID"))
            {
                this.CustomerGroup = new Groups(cdRow);
            }

            // Read last, after the nested objects; nothing above depends on it.
            this.IsActive = cdRow.BoolValue(ISACTIVE);

        }

        /// <summary>
        /// Specifies the identifier of the Rule Information
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Specifies the Name of the Rule.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Specifies the group to which promotion should apply.
        /// </summary>
        [DataMember]
        public Groups[] Group { get; set; }

        /// <summary>
        /// Specifies the description of the Rule Information
        /// </summary>
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Specifies the Rule is Active or In Active
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Cupon code Availability TRUE or FALSE
        /// </summary>
        [DataMember]
        public bool IsCouponAvailable { get; set; }

        /// <summary>
        /// Cupon code is nothing but a coupon string.
        /// </summary>
        [DataMember]
        public string CouponCode { get; set; }

        /// <summary>
        /// Users per Cupon is Specifies the Number users to allow a Particular Cupon code
        /// </summary>
        [DataMember]
        public string UsesPerCoupon { get; set; }

        /// <summary>
        /// Users per Customer is Specifies the Number users to allow a for a customer
        /// </summary>
        [DataMember]
        public string UsesPerCustomer { get; set; }

        /// <summary>
        /// From Date is Indicating the Starting Date for the Promotion
        /// </summary>
        [DataMember]
        public DateTime? From { get; set; }

        /// <summary>
        /// To Date is Indicating the Ending Date for the Promotion
        /// </summary>
        [DataMember]
        public DateTime? To { get; set; }

        /// <summary>
        /// Specifies the Basic condition to specify the Condition for promotion
        /// </summary>
        [DataMember]
        public string OtherCondition { get; set; }

        /// <summary>
        /// Specifies the condition is TRUE or False
        /// </summary>
        [DataMember]
        public bool OtherConditionValue { get; set; }

        /// <summary>
        /// Indicates the Priority for the Promotion
        /// </summary>
        [DataMember]
        public int Priority { get; set; }

        /// <summary>
        /// Determine whether the promotion is deleted or not
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Identifies the Product or cart as a wide Promotion
        /// </summary>
        [DataMember]
        public Type Type { get; set; }

        /// <summary>
        /// Collection of Promotion Condition
        /// </summary>
        [DataMember]
        public Condition[] Conditions { get; set; }

        /// <summary>
        /// Promotion Action
        /// </summary>
        [DataMember]
        public Action Action { get; set; }

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [DataMember]
        public int ModifiedBy { get; set; }

        /// <summary>
        /// ModifiedUserGroup
        /// </summary>
        [DataMember]
        public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// ResultId
        /// </summary>
        [DataMember]
        public int resultId { get; set; }

        /// <summary>
        /// Condition of Rule
        /// </summary>
        [DataMember]
        public Condition Condition { get; set; }

        /// <summary>
        /// Customer group of Rule
        /// </summary>
        [DataMember]
        public Groups CustomerGroup { get; set; }

        /// <summary>
        /// Not filled by the row constructor; callers set it, so it is null on an object built from
        /// a row.
        /// </summary>
        [DataMember]
        public List<Groups> lstGroup { get; set; }

        /// <summary>
        /// Not filled by the row constructor; null unless a caller sets it.
        /// </summary>
        [DataMember]
        public List<Condition> lstConditions { get; set; }

        /// <summary>
        /// Not filled by the row constructor; false unless a caller sets it.
        /// </summary>
        [DataMember]
        public bool IsSalesRuleApplied { get; set; }

        /// <summary>
        /// Kept as one string and not filled by the row constructor.
        /// </summary>
        [DataMember]
        public string SalesRuleIds { get; set; }

        /// <summary>
        /// Not read from the row; stays 0 unless set by a caller.
        /// </summary>
        [DataMember]
        public int ActualUsePerCustomer { get; set; }

        /// <summary>
        /// Not read from the row; stays 0 unless set by a caller.
        /// </summary>
        [DataMember]
        public int ActualUsePerCoupon { get; set; }
	}
}
