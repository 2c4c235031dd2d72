/*
 * Declares a payment method offered on a website, flagging whether it shows a card entry component
 * or is an express method with its own method id.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IPaymentMethod
    {
        int WebsiteId { get; set; }

        String MethodName { get; set; }

        int Methodid { get; set; }

        bool IsShowCardComponent { get; set; }

        bool IsPayPalExpress { get; set; }

        int PayPalExpressMethodId { get; set; }
    }
}
