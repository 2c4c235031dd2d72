/*
 * Declares a payment bundle pairing the online payment record with its detail record and the
 * card's expiry month and year.
 */
using System.Web;

using DealerPortal.Model.Datastructure.CheckOut;

namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IComboPayment
    {
        OnlineOrderPayment OnlineOrderPayment { get; set; }

        OnlineOrderPaymentDetails OnlineOrderPaymentDetails { get; set; }

        int ExpiryMonth { get; set; }

        int ExpiryYear { get; set; }
    }
}
