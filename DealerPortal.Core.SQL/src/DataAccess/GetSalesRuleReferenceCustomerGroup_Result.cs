/*
 * Carries one sales rule row: name, description, coupon code and availability, active and deleted
 * flags, a date window, priority, rule type, per-coupon and per-customer use limits, an extra
 * condition with its flag, and audit fields.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetSalesRuleReferenceCustomerGroup_Result
    {
        public string CouponCode { get; set; }
        public int CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// FromDate and ToDate are both nullable, so callers must decide what a missing bound
        /// means.
        /// </summary>
        public Nullable<System.DateTime> FromDate { get; set; }
        public int ID { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsCouponAvaliable { get; set; }
        public Nullable<bool> IsDeleted { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string Name { get; set; }
        public string OtherCondition { get; set; }
        public bool OtherConditionValue { get; set; }
        public int Priority { get; set; }
        public int RuleTypeID { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public Nullable<int> UsesperCoupon { get; set; }
        public Nullable<int> UsesperCustomer { get; set; }
    }
}
