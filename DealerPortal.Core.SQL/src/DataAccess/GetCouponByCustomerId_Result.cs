/*
 * Pairs a customer and order with a coupon id and code.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class GetCouponByCustomerId_Result
    {
        public int customerId { get; set; }
        public int orderId { get; set; }
        public int couponId { get; set; }
        public string couponCode { get; set; }
    }
}
