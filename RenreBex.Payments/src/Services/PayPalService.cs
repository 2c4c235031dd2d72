/*
 * Runs PayPal payments through InPayPal components and reports the outcome as a PaymentResult.
 * DoDirectPayment charges the checkout's card in one Sale call. DoExpressCheckout only registers
 * the order with PayPal and returns a redirect URL built from a configured base plus the response
 * token, with return and cancel links that point back to /Checkout/DoPaypalExpress. Both methods
 * read GatewayURL, MerchantLogin, MerchantPassword and Signature from the configuration list by
 * exact, case-sensitive name, using an empty string when an entry is absent. Both treat only an
 * Ack of exactly "Success" as approval.
 */
using System.Collections.Generic;
using System.Linq;
using nsoftware.InPayPal;
using DealerPortal.Model.Datastructure.CheckOutV2;
using RenreBex.BO.DealerPortal;
using System;

namespace RenreBex.Payments.Services
{

    /// <summary>
    /// Keeps no fields; each method creates and configures its own component.
    /// </summary>
    public class PayPalService
    {

        /// <summary>
        /// The payer's email is used as the order description. From the address, only the names,
        /// city, state and zip are sent, with no street or country.
        /// </summary>
        public PaymentResult DoDirectPayment(Checkout payment, List<PaymentConfiguration> Configuration)
        {
            var paymentResult = new PaymentResult();
            nsoftware.InPayPal.Directpayment DirectPayment = new Directpayment
            {
                URL = Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault().Value,
                User = Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault().Value,
                Password = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value,
                Signature = Configuration.Where(x => x.Name == "Signature").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "Signature").FirstOrDefault().Value,
                OrderTotal = payment.GrandTotal.ToString(),
                OrderDescription = payment.BillToAddress.Email,
            };
            DirectPayment.Card.Number = payment.PaymentCard.Number;
            DirectPayment.Card.ExpMonth = payment.PaymentCard.ExpMonth;
            DirectPayment.Card.ExpYear = payment.PaymentCard.ExpYear;
            DirectPayment.Card.CVV = payment.PaymentCard.CVV;
            DirectPayment.Payer.FirstName = payment.BillToAddress.FirstName;
            DirectPayment.Payer.LastName = payment.BillToAddress.LastName;
            DirectPayment.Payer.City = payment.BillToAddress.City;
            DirectPayment.Payer.State = payment.BillToAddress.State;
            DirectPayment.Payer.Zip = payment.BillToAddress.ZipCode;
            DirectPayment.RuntimeLicense = "YOUR_INPAYPAL_RUNTIME_LICENSE";
            try
            {
                DirectPayment.Sale();
                string CardType = Convert.ToString(DirectPayment.Card.CardType);
                // Any other Ack counts as a decline, but the transaction id, amount and AVS/CVV
                // results are still copied into the result.
                if (DirectPayment.Ack == "Success")
                {
                    paymentResult.Approved = DirectPayment.Ack == "Success" ? true : false;
                    paymentResult.PaymentSuccess = "Transaction Approved.";
                    paymentResult.TransactionId = DirectPayment.Response.TransactionId;
                    paymentResult.ApprovedAmount = DirectPayment.Response.Amount;
                    paymentResult.AVSResult = DirectPayment.Response.AVS;
                    paymentResult.CVVResult = DirectPayment.Response.CVV;
                    paymentResult.CardType = CardType.Substring(2, CardType.Length - 2);
                }
                else
                {
                    paymentResult.Approved = DirectPayment.Ack == "Success" ? true : false;
                    paymentResult.PaymentSuccess = "Transaction Declined.";
                    paymentResult.TransactionId = DirectPayment.Response.TransactionId;
                    paymentResult.ApprovedAmount = DirectPayment.Response.Amount;
                    paymentResult.AVSResult = DirectPayment.Response.AVS;
                    paymentResult.CVVResult = DirectPayment.Response.CVV;
                    paymentResult.CardType = CardType.Substring(2, CardType.Length - 2);
                }
            }
            catch (InPayPalException ex)
            {
                // An InPayPalException leaves Approved unset and records the code and message only
                // in ErrorText; nothing is rethrown.
                paymentResult.ErrorText = "Error Details:" + ex.Code + ": " + ex.Message;
            }
            return paymentResult;
        }


        /// <summary>
        /// objWebsite must carry a "site url" setting (matched case-insensitively), because the
        /// return and cancel URLs are built from it.
        /// </summary>
        public PaymentResult DoExpressCheckout(Checkout payment, List<PaymentConfiguration> Configuration, Website objWebsite)
        {
            var paymentResult = new PaymentResult();
            paymentResult.IsPayPalExpress = true;
            // Shipping plus handling is added to SumOfTax and sent as TaxTotal. For example, 5
            // shipping, 1 handling and 2 tax give a TaxTotal of 8.
            var totalshippingAmt = payment.ShippingAmount.ShippingAmount + payment.ShippingAmount.HandlingAmount;
            Expresscheckout objpaypal = new Expresscheckout
            {
                URL = Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "GatewayURL").FirstOrDefault().Value,
                User = Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault().Value,
                Password = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value,
                Signature = Configuration.Where(x => x.Name == "Signature").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "Signature").FirstOrDefault().Value,
                OrderTotal = payment.GrandTotal.ToString(),
                TaxTotal = (totalshippingAmt + payment.SumOfTax).ToString(),
                OrderDescription = payment.BillToAddress.Email,
            };
            // Each cart line becomes one PayPal item, with the catalog item number as its name and
            // the line's Price as its amount.
            foreach (var c in payment.Cart)
            {
                PaymentItem item = new PaymentItem();
                item.Name = c.CatalogItemNo;
                item.Quantity = c.Quantity;
                item.Amount = c.Price.ToString();
                item.Description = c.Description;
                objpaypal.Items.Add(item);
            }
            string baseurl = objWebsite.SitesettngWebsite.Where(x => x.Name.ToLower() == "site url").FirstOrDefault().Value.ToString() + "/Checkout/DoPaypalExpress";
            // Both links call the same action and differ only in the status query value, paid or
            // cancelled.
            objpaypal.ReturnURL = baseurl + "?status=paid";
            objpaypal.CancelURL = baseurl + "?status=cancelled";
            objpaypal.PaymentAction = ExpresscheckoutPaymentActions.aSale;
            objpaypal.BuyerEmail = payment.BillToAddress.Email;
            objpaypal.RuntimeLicense = "YOUR_INPAYPAL_RUNTIME_LICENSE";
            // SetCheckout is not in a try block, so any exception it throws reaches the caller
            // instead of being turned into a PaymentResult.
            objpaypal.SetCheckout();
            if (objpaypal.Ack == "Success")
            {
                // Success here means PayPal accepted the checkout setup and returned a token,
                // which IsTokenCreated records. The buyer still has to be sent to
                // PaypalExpressUrl.
                paymentResult.Approved = objpaypal.Ack == "Success" ? true : false;
                paymentResult.PaymentSuccess = "Transaction Approved.";
                paymentResult.ApprovedAmount = objpaypal.OrderTotal;
                paymentResult.TransactionId = objpaypal.Payment.TransactionId;
                paymentResult.IsTokenCreated = true;
                // With no ExpressCheckoutUrl entry, the URL is empty. Otherwise, the response
                // token is appended directly to the configured value.
                paymentResult.PaypalExpressUrl = Configuration.Where(x => x.Name == "ExpressCheckoutUrl").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "ExpressCheckoutUrl").FirstOrDefault().Value + objpaypal.ResponseToken;
                paymentResult.Text = "Redirecting to Paypal Site";
            }
            else
            {
                // A failed setup leaves PaypalExpressUrl unset, so the caller has nothing to
                // redirect to.
                paymentResult.Approved = objpaypal.Ack == "Success" ? true : false;
                paymentResult.PaymentSuccess = "Transaction Declined.";
                paymentResult.TransactionId = objpaypal.Payment.TransactionId;
                paymentResult.ApprovedAmount = objpaypal.OrderTotal;
                paymentResult.IsTokenCreated = false;
                paymentResult.Text = "Something Went Wrong";
            }
            return paymentResult;
        }
    }
}
