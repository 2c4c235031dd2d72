namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;
    /// <summary>
    /// Links a coupon code to the sales rule it triggers, through RuleID.
    /// </summary>
    public class SalesRules : ISalesRules
    {
        /// <summary>
        /// Gets or sets the coupon code.
        /// </summary>
        /// <value>
        /// The coupon code.
        /// </value>
        public string CouponCode { get; set; }

        /// <summary>
        /// Gets or sets the rule identifier.
        /// </summary>
        /// <value>
        /// The rule identifier.
        /// </value>
        public int RuleID { get; set; }
    }
}
