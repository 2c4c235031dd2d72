/*
 * Declares a sales rule by its id and coupon code.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface ISalesRules
    {
        int RuleID { get; set; }

        String CouponCode { get; set; }
    }
}
