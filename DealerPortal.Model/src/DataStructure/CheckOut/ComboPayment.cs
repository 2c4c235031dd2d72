/*
 * Bundles an online payment record with its detailed response fields and a card expiry month and
 * year stored as integers.
 */
namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;

    public class ComboPayment : IComboPayment
    {
        public OnlineOrderPayment OnlineOrderPayment { get; set; }

        public OnlineOrderPaymentDetails OnlineOrderPaymentDetails { get; set; }

        public int ExpiryMonth { get; set; }

        public int ExpiryYear { get; set; }
    }
}
