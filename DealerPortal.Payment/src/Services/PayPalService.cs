/*
 * Charges payments through the InPayPal components and maps each gateway reply onto a
 * PaymentResult. Every method reads gateway URL, merchant login, password and signature from the
 * passed configuration list by Name, falling back to empty strings, and sends amounts formatted in
 * the invariant culture. A direct card payment is one Sale call. Express checkout needs two calls
 * in order: DoExpressCheckout registers the cart and returns a redirect URL carrying a token, and
 * CompletePaypalPayment later receives that token in payment.PaypalToken, looks up the checkout
 * details and then captures the sale. Only the direct path catches gateway exceptions; the express
 * methods let them reach the caller.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Repository;
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Payment.Contracts;
using nsoftware.InPayPal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DealerPortal.Payment.Services
{
    public class PayPalService : IPayPalService
    {
        /// <summary>
        /// Site settings store, read only by DoExpressCheckout to find the website's base URL for
        /// the PayPal return links.
        /// </summary>
        private readonly ISiteSettingsEntityRepository SiteSettingEntityRepository;

        public PayPalService(ISiteSettingsEntityRepository SiteSettingEntityRepository)
        {
            this.SiteSettingEntityRepository = SiteSettingEntityRepository;
        }

        public PaymentResult DoDirectPayment(Checkout payment, List<PaymentConfiguration> Configuration)
        {
            // Returned as built; fields a branch does not set keep PaymentResult's defaults, and a
            // caught gateway exception leaves only ErrorText filled.
            PaymentResult paymentResponse = new PaymentResult();

            // Each credential is the Value of the first configuration entry with that Name, or an
            // empty string when none matches; the invariant culture makes a total of 1234.5 go out
            // as "1234.5" even where the server culture would write "1234,5". The buyer's email is
            // sent as the order description.
            Directpayment paypal = new Directpayment
            {
                URL = Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault().Value,
                User = Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault().Value,
                Password = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value,
                Signature = Configuration.Where(x => x.Name == "Signature").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "Signature").FirstOrDefault().Value,
                OrderTotal = payment.GrandTotal.ToString(System.Globalization.CultureInfo.InvariantCulture),
                OrderDescription = payment.BillToAddress.Email
            };

            // Card and payer fields are copied straight from the checkout; of the billing address
            // only names, city, state and zip are sent.
            paypal.Card.Number = payment.PaymentCard.Number;
            paypal.Card.ExpMonth = payment.PaymentCard.ExpMonth;
            paypal.Card.ExpYear = payment.PaymentCard.ExpYear;
            paypal.Card.CVV = payment.PaymentCard.CVV;
            paypal.Payer.FirstName = payment.BillToAddress.FirstName;
            paypal.Payer.LastName = payment.BillToAddress.LastName;
            paypal.Payer.City = payment.BillToAddress.City;
            paypal.Payer.State = payment.BillToAddress.State;
            paypal.Payer.Zip = payment.BillToAddress.ZipCode;
            paypal.RuntimeLicense = "YOUR_INPAYPAL_RUNTIME_LICENSE";

            try
            {
                // Sale charges the card in one round trip; Ack, Response and the card type are
                // read only after it returns.
                paypal.Sale();

                var cardType = Convert.ToString(paypal.Card.CardType);
                // Both branches copy the same response fields and differ only in the message;
                // Approved follows Ack, so it is true exactly when Ack is "Success".
                if (paypal.Ack == "Success")
                {
                    paymentResponse.Approved = paypal.Ack == "Success" ? true : false;
                    paymentResponse.PaymentSuccess = "Transaction Approved.";
                    paymentResponse.TransactionId = paypal.Response.TransactionId;
                    paymentResponse.ApprovedAmount = paypal.Response.Amount;
                    paymentResponse.AVSResult = paypal.Response.AVS;
                    paymentResponse.CVVResult = paypal.Response.CVV;
                    // The card type value is turned into text and its first two characters are
                    // dropped, so a six-character name keeps its last four.
                    paymentResponse.CardType = cardType.Substring(2, cardType.Length - 2);
                }
                else
                {
                    paymentResponse.Approved = paypal.Ack == "Success" ? true : false;
                    paymentResponse.PaymentSuccess = "Transaction Declined.";
                    paymentResponse.TransactionId = paypal.Response.TransactionId;
                    paymentResponse.ApprovedAmount = paypal.Response.Amount;
                    paymentResponse.AVSResult = paypal.Response.AVS;
                    paymentResponse.CVVResult = paypal.Response.CVV;
                    paymentResponse.CardType = cardType.Substring(2, cardType.Length - 2);
                }

            }
            catch (InPayPalException Ex)
            {
                // Gateway errors end here and are reported as code and message in ErrorText
                // instead of being thrown to the caller.
                paymentResponse.ErrorText = "Error Details:" + Ex.Code.ToString() + ": " + Ex.Message;
            }

            return paymentResponse;
        }


        public PaymentResult DoExpressCheckout(Checkout payment, List<PaymentConfiguration> Configuration)
        {
            PaymentResult paymentResponse = new PaymentResult();
            // Set before any gateway call, so the result is marked as the express path on both
            // outcomes.
            paymentResponse.IsPayPalExpress = true;

            // Shipping and handling are folded with SumOfTax into TaxTotal; with shipping 10,
            // handling 2 and tax 5.5 the gateway receives "17.5".
            decimal totalShipping = payment.ShippingAmount.ShippingAmount + payment.ShippingAmount.HandlingAmount;

            Expresscheckout paypal = new Expresscheckout
            {
                URL = Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault().Value,
                User = Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault().Value,
                Password = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value,
                Signature = Configuration.Where(x => x.Name == "Signature").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "Signature").FirstOrDefault().Value,
                OrderTotal = payment.GrandTotal.ToString(System.Globalization.CultureInfo.InvariantCulture),
                TaxTotal = (totalShipping + payment.SumOfTax).ToString(System.Globalization.CultureInfo.InvariantCulture),
                OrderDescription = payment.BillToAddress.Email
            };


            // Each cart line becomes one PayPal item named by its catalog number, with its price
            // formatted in the invariant culture.
            foreach (var cartItems in payment.Cart)
            {
                PaymentItem item = new PaymentItem();
                item.Name = cartItems.CatalogItemNo;
                item.Quantity = cartItems.Quantity;
                item.Amount = cartItems.Price.ToString(System.Globalization.CultureInfo.InvariantCulture);
                item.Description = cartItems.Description;
                paypal.Items.Add(item);
            }

            // The return links come from the "Site Url" setting of the checkout's website plus
            // "/Checkout/DoPaypalExpress".
            var url = this.SiteSettingEntityRepository.GetMany(x => x.Name == "Site Url" && x.WebsiteID == payment.WebsiteId).FirstOrDefault().Value.ToString() + "/Checkout/DoPaypalExpress";

            // Return and cancel links share that path and differ only in the status query value,
            // paid or cancelled.
            paypal.ReturnURL = url + "?status=paid";
            paypal.CancelURL = url + "?status=cancelled";
            paypal.PaymentAction = ExpresscheckoutPaymentActions.paymentactionsale;
            paypal.BuyerEmail = payment.BillToAddress.Email;
            paypal.RuntimeLicense = "YOUR_INPAYPAL_RUNTIME_LICENSE";

            // SetCheckout registers the order and yields the token used for the redirect; the
            // charge itself is made later by CompletePaypalPayment, and no exception from this
            // call is caught here.
            paypal.SetCheckout();


            if (paypal.Ack == "Success")
            {
                paymentResponse.Approved = paypal.Ack == "Success" ? true : false;
                paymentResponse.PaymentSuccess = "Transaction Approved.";
                paymentResponse.ApprovedAmount = paypal.OrderTotal;
                paymentResponse.TransactionId = paypal.Payment.TransactionId;
                paymentResponse.IsTokenCreated = true;
                // The redirect target is the ExpressCheckoutUrl setting with the response token
                // appended; when that setting is absent the whole URL is an empty string.
                paymentResponse.PaypalExpressUrl = Configuration.Where(x => x.Name == "ExpressCheckoutUrl").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "ExpressCheckoutUrl").FirstOrDefault().Value + paypal.ResponseToken;
                paymentResponse.Text = "Redirecting to Paypal Site";
            }

            else
            {
                paymentResponse.Approved = paypal.Ack == "Success" ? true : false;
                paymentResponse.PaymentSuccess = "Transaction Declined.";
                paymentResponse.TransactionId = paypal.Payment.TransactionId;
                paymentResponse.ApprovedAmount = paypal.OrderTotal;
                // IsTokenCreated false tells the caller there is no redirect; PaypalExpressUrl is
                // left unset on this path.
                paymentResponse.IsTokenCreated = false;
                paymentResponse.Text = "Something Went Wrong";
            }

            return paymentResponse;
        }

        /// <summary>
        /// Step two of express checkout. It uses payment.PaypalToken from step one and charges only
        /// if the details lookup succeeds. Here TaxTotal is shipping plus handling plus
        /// SumOfTax, as in step one.
        /// </summary>
        public PaymentResult CompletePaypalPayment(Checkout payment, List<PaymentConfiguration> Configuration)
        {
            PaymentResult paymentResponse = new PaymentResult();

            decimal totalShipping = payment.ShippingAmount.ShippingAmount + payment.ShippingAmount.HandlingAmount;

            // The request is rebuilt from the same configuration and checkout values as in
            // DoExpressCheckout, so totals and items match what that call sent when the checkout
            // is unchanged.
            Expresscheckout paypal = new Expresscheckout
            {
                URL = Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault().Value,
                User = Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault().Value,
                Password = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value,
                Signature = Configuration.Where(x => x.Name == "Signature").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "Signature").FirstOrDefault().Value,
                OrderTotal = payment.GrandTotal.ToString(System.Globalization.CultureInfo.InvariantCulture),
                TaxTotal = (totalShipping + payment.SumOfTax).ToString(System.Globalization.CultureInfo.InvariantCulture),
                OrderDescription = payment.BillToAddress.Email
            };

            foreach (var cartItems in payment.Cart)
            {
                PaymentItem item = new PaymentItem();
                item.Name = cartItems.CatalogItemNo;
                item.Quantity = cartItems.Quantity;
                item.Amount = cartItems.Price.ToString(System.Globalization.CultureInfo.InvariantCulture);
                item.Description = cartItems.Description;
                paypal.Items.Add(item);
            }
            // The token is the one DoExpressCheckout produced and the checkout carries back;
            // GetCheckoutDetails looks up the buyer's PayPal session for it before any charge.
            paypal.Token = payment.PaypalToken;
            paypal.RuntimeLicense = "YOUR_INPAYPAL_RUNTIME_LICENSE";
            paypal.GetCheckoutDetails();

            // A failed details lookup goes to the else branch, and no charge is attempted.
            if (paypal.Ack.Equals("Success"))
            {
                // Action, token and OrderTotal are assigned again right before CheckoutPayment, so
                // the capture uses the checkout's GrandTotal and token whatever the lookup left in
                // those properties.
                paypal.PaymentAction = ExpresscheckoutPaymentActions.paymentactionsale;
                paypal.Token = payment.PaypalToken;
                paypal.OrderTotal = payment.GrandTotal.ToString(System.Globalization.CultureInfo.InvariantCulture);
                paypal.CheckoutPayment();
                // Approved here reflects the Ack of CheckoutPayment, not of the lookup, and
                // IsPaymentCaptured mirrors it.
                paymentResponse.Approved = paypal.Ack == "Success" ? true : false;
                paymentResponse.PaymentSuccess = paymentResponse.Approved ? "Transaction Approved." : "Transaction Declined.";
                paymentResponse.ApprovedAmount = paypal.OrderTotal;
                // Code carries the payer id supplied with the checkout, on both outcomes.
                paymentResponse.Code = payment.PaypalPayerId;
                paymentResponse.TransactionId = paypal.Payment.TransactionId;
                paymentResponse.IsPaymentCaptured = paymentResponse.Approved;
            }

            else
            {
                paymentResponse.Approved = paypal.Ack == "Success" ? true : false;
                paymentResponse.PaymentSuccess = "Transaction Declined.";
                paymentResponse.ApprovedAmount = paypal.OrderTotal;
                paymentResponse.TransactionId = paypal.Payment.TransactionId;
                // ErrorText records the lookup's Ack and the payment status, so a caller can see
                // why no charge was made.
                paymentResponse.ErrorText = "PayPal: " + paypal.Ack + ", Payment Status: " + paypal.Payment.Status;
                paymentResponse.IsPaymentCaptured = false;
                paymentResponse.Code = payment.PaypalPayerId;
            }

            return paymentResponse;
        }
    }
}
