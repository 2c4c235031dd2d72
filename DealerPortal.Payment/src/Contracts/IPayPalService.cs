/*
 * Declares PayPal payment operations: a single-call card sale, and express checkout split into a
 * start call and a completion call, each taking a checkout and configuration entries.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using System.Collections.Generic;

namespace DealerPortal.Payment.Contracts
{
    public interface IPayPalService
    {
        PaymentResult DoDirectPayment(Checkout payment, List<PaymentConfiguration> Configuration);

        PaymentResult DoExpressCheckout(Checkout payment, List<PaymentConfiguration> Configuration);

        PaymentResult CompletePaypalPayment(Checkout payment, List<PaymentConfiguration> Configuration);
    }
}
