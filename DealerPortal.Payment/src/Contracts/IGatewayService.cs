/*
 * Declares one transaction call that takes a checkout, its name/value configuration entries and
 * the chosen InPay gateway.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using nsoftware.InPay;
using System.Collections.Generic;

namespace DealerPortal.Payment.Contracts
{
    public interface IGatewayService
    {
        PaymentResult DoTransaction(Checkout payment, List<PaymentConfiguration> Configuration, IchargeGateways PaymentGateway);
    }
}
