/*
 * Charges a checkout's card through an InPay Icharge component for whichever gateway the caller
 * picks, and maps the gateway's reply onto a PaymentResult. Settings come from a name/value
 * configuration list: the gateway URL, the merchant login and password, and gateway-specific keys
 * passed in as Config strings. For Stripe, the card is first turned into a token with the Stripe
 * library, using the merchant login as the API key, and the amount is sent in whole cents. Other
 * gateways get the raw card fields and the total as it stands. The bill-to address is copied onto
 * the customer before one Sale call, and InPayException from that call is folded into the result
 * rather than rethrown.
 */
using DealerPortal.Model.Datastructure.CheckOutV2;
using DealerPortal.Payment.Contracts;
using Stripe;
using System.Collections.Generic;
using System.Linq;
using nsoftware.InPay;
using System;

namespace RenreBex.Payments.Services
{
    /// <summary>
    /// Keeps no fields, so each call builds its own Icharge and no gateway settings carry over
    /// between calls.
    /// </summary>
    public class GatewayService : IGatewayService
    {

        /// <summary>
        /// The gateway URL and the FDMS keys are matched by name case-insensitively, but
        /// MerchantLogin and MerchantPassword are matched case-sensitively. A missing login or
        /// password becomes an empty string.
        /// </summary>
        public PaymentResult DoTransaction(Checkout payment, List<PaymentConfiguration> Configuration, IchargeGateways PaymentGateway)
        {
            var paymentResult = new PaymentResult();
            Icharge objnsoft = new Icharge();
            objnsoft.Gateway = PaymentGateway;
            objnsoft.RuntimeLicense = "YOUR_INPAY_RUNTIME_LICENSE";
            // GatewayURL is assigned only when an entry named gatewayurl in any letter case
            // exists; otherwise the component's setting is left as it was.
            if (Configuration.Where(x => x.Name.ToLower() == "gatewayurl").Count() > 0)
                if (Configuration.Where(x => x.Name.ToLower() == "gatewayurl").FirstOrDefault() != null)
                    objnsoft.GatewayURL = Configuration.Where(x => x.Name.ToLower() == "gatewayurl").FirstOrDefault().Value;

            if (objnsoft.Gateway == IchargeGateways.gwUSAePay)
            {
                // USAePay reuses the merchant password as its hash secret, so a missing
                // MerchantPassword entry yields an empty secret.
                var MerchantPassword = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value;
                objnsoft.Config("HashSecret=" + MerchantPassword);
            }
            if (objnsoft.Gateway == IchargeGateways.gwFirstDataE4)
            {
                objnsoft.Config("FDMSKeyID=" + Configuration.Where(x => x.Name.ToLower() == "fdmskeyid").FirstOrDefault().Value);
                objnsoft.Config("HashSecret=" + Configuration.Where(x => x.Name.ToLower() == "hashsecret").FirstOrDefault().Value);
            }

            // The invoice number goes to Authorize.Net as the invoice and to QBMS as the
            // transaction id.
            if (objnsoft.Gateway == IchargeGateways.gwAuthorizeNet)
            {
                objnsoft.InvoiceNumber = payment.InvoiceNumber;
            }
            if (objnsoft.Gateway == IchargeGateways.gwQBMS)
            {
                objnsoft.TransactionId = payment.InvoiceNumber;
            }

            objnsoft.MerchantLogin = Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault().Value;
            objnsoft.MerchantPassword = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value;
            // Whole cents, truncated: a GrandTotal of 12.345 becomes 1234.5, which floors to 1234,
            // giving "1234". Stripe sends this string as its amount, and the later paid/authorized
            // check compares ApprovedAmount against it for every gateway.
            string amount = Math.Floor(payment.GrandTotal * 100).ToString();

            if (objnsoft.Gateway == IchargeGateways.gwStripe)
            {
                objnsoft.TransactionAmount = amount;
                try
                {
                    // Sets the Stripe library's process-wide API key from MerchantLogin before the
                    // token request.
                    StripeConfiguration.SetApiKey(objnsoft.MerchantLogin);
                    var myToken = new StripeTokenCreateOptions
                    {
                        Card = new StripeCreditCardOptions
                        {
                            Number = payment.PaymentCard.Number,
                            ExpirationMonth = payment.PaymentCard.ExpMonth,
                            ExpirationYear = payment.PaymentCard.ExpYear,
                            Cvc = payment.PaymentCard.CVV,
                            Name = payment.BillToAddress.FirstName + " " + payment.BillToAddress.LastName
                        }
                    };
                    var service = new StripeTokenService();
                    StripeToken stripeToken = service.Create(myToken);
                    string strStripeToken = stripeToken.Id;
                    // Only the token id is handed to the component for a Stripe sale; no card
                    // fields are set on this path.
                    objnsoft.Config("CardToken=" + strStripeToken);
                }
                catch (Exception ex)
                {

                    // A tokenization failure returns here, before Sale, so no charge is attempted.
                    // Appending to a null PaymentError simply yields the new text.
                    paymentResult.PaymentError += "Transaction Error: " + ex.Message;
                    paymentResult.ErrorText = ex.Message.ToString();
                    return paymentResult;
                }

            }
            else
            {
                // Non-Stripe gateways receive the total's default string form rather than cents,
                // along with the raw card number, expiry and CVV.
                objnsoft.TransactionAmount = payment.GrandTotal.ToString();
                objnsoft.Card.ExpMonth = payment.PaymentCard.ExpMonth;
                objnsoft.Card.ExpYear = payment.PaymentCard.ExpYear;
                objnsoft.Card.Number = payment.PaymentCard.Number;
                objnsoft.Card.CVVData = payment.PaymentCard.CVV;
            }
            objnsoft.Customer.Address = payment.BillToAddress.Address;
            objnsoft.Customer.City = payment.BillToAddress.City;
            objnsoft.Customer.Country = payment.BillToAddress.Country;
            objnsoft.Customer.Email = payment.BillToAddress.Email;
            objnsoft.Customer.FirstName = payment.BillToAddress.FirstName;
            objnsoft.Customer.LastName = payment.BillToAddress.LastName;
            objnsoft.Customer.Phone = payment.BillToAddress.PhoneNumber;
            objnsoft.Customer.State = payment.BillToAddress.State;
            objnsoft.Customer.Zip = payment.BillToAddress.ZipCode;
            try
            {
                // An approved response takes the first branch and any other response takes the
                // second; an InPayException skips both and goes to the catch below.
                objnsoft.Sale();
                // Every branch that sets CardType drops the first two characters of this card-type
                // enum name.
                string CardType = Convert.ToString(objnsoft.Card.CardType);
                if (objnsoft.Response.Approved)
                {
                    paymentResult.Approved = objnsoft.Response.Approved;
                    paymentResult.PaymentSuccess = "Transaction Approved.";
                    paymentResult.TransactionId = objnsoft.Response.TransactionId;
                    paymentResult.ApprovalCode = objnsoft.Response.ApprovalCode;
                    paymentResult.ApprovedAmount = objnsoft.Response.ApprovedAmount;
                    paymentResult.AVSResult = objnsoft.Response.AVSResult;
                    paymentResult.Code = objnsoft.Response.Code;
                    paymentResult.CVVResult = objnsoft.Response.CVVResult;
                    paymentResult.Data = objnsoft.Response.Data;
                    paymentResult.ProcessorCode = objnsoft.Response.ProcessorCode;
                    paymentResult.Text = objnsoft.Response.Text;
                    paymentResult.CardType = CardType.Substring(2, CardType.Length - 2);
                }
                else
                {
                    paymentResult.Approved = objnsoft.Response.Approved;
                    paymentResult.PaymentSuccess = "Transaction Declined.";
                    paymentResult.TransactionId = objnsoft.Response.TransactionId;
                    paymentResult.ApprovalCode = objnsoft.Response.ApprovalCode;
                    paymentResult.ApprovedAmount = objnsoft.Response.ApprovedAmount;
                    paymentResult.AVSResult = objnsoft.Response.AVSResult;
                    paymentResult.Code = objnsoft.Response.Code;
                    paymentResult.CVVResult = objnsoft.Response.CVVResult;
                    paymentResult.Data = objnsoft.Response.Data;
                    paymentResult.ProcessorCode = objnsoft.Response.ProcessorCode;
                    paymentResult.Text = objnsoft.Response.Text;
                    paymentResult.CardType = CardType.Substring(2, CardType.Length - 2);
                }
                // This second approval test can turn a decline into an approval. It applies when
                // the response code is "paid", the text is "authorized" (both case-insensitive)
                // and ApprovedAmount equals the cents string. For example, "1234" for a 12.34
                // total passes, but "12.34" does not.
                if (objnsoft.Response.Code.ToLower() == "paid" && objnsoft.Response.ApprovedAmount == amount && objnsoft.Response.Text.ToLower() == "authorized")
                {
                    paymentResult.Approved = true;
                    paymentResult.PaymentSuccess = "Transaction Approved.";
                    paymentResult.TransactionId = objnsoft.Response.TransactionId;
                    paymentResult.ApprovalCode = objnsoft.Response.ApprovalCode;
                    paymentResult.ApprovedAmount = objnsoft.Response.ApprovedAmount;
                    paymentResult.AVSResult = objnsoft.Response.AVSResult;
                    paymentResult.Code = objnsoft.Response.Code;
                    paymentResult.CVVResult = objnsoft.Response.CVVResult;
                    paymentResult.Data = objnsoft.Response.Data;
                    paymentResult.ProcessorCode = objnsoft.Response.ProcessorCode;
                    paymentResult.Text = objnsoft.Response.Text;
                    paymentResult.CardType = CardType.Substring(2, CardType.Length - 2);
                }

            }
            catch (InPayException ex)
            {
                // Approved first mirrors the response. In both branches, the exception's code and
                // data and the message with the response data appended are recorded.
                paymentResult.Approved = objnsoft.Response.Approved;
                string CardType = Convert.ToString(objnsoft.Card.CardType);
                if (objnsoft.Response.Approved)
                {
                    paymentResult.Approved = false;
                    paymentResult.PaymentSuccess = "Transaction Approved.";
                    paymentResult.TransactionId = objnsoft.Response.TransactionId;
                    paymentResult.ApprovalCode = objnsoft.Response.ApprovalCode;
                    paymentResult.ApprovedAmount = objnsoft.Response.ApprovedAmount;
                    paymentResult.AVSResult = objnsoft.Response.AVSResult;
                    paymentResult.Code = objnsoft.Response.Code;
                    paymentResult.CVVResult = objnsoft.Response.CVVResult;
                    paymentResult.Data = objnsoft.Response.Data;
                    paymentResult.ProcessorCode = objnsoft.Response.ProcessorCode;
                    paymentResult.Text = objnsoft.Response.Text;
                    paymentResult.CardType = CardType.Substring(2, CardType.Length - 2);
                    paymentResult.PaymentError += "Transaction Error: " + ex.Message + objnsoft.Response.Data.ToString();
                    paymentResult.ErrorCode = ex.Code.ToString();
                    paymentResult.ErrorText = ex.Data.ToString();
                }
                else
                {
                    paymentResult.PaymentError += "Transaction Error: " + ex.Message + objnsoft.Response.Data.ToString();
                    paymentResult.ErrorCode = ex.Code.ToString();
                    paymentResult.ErrorText = ex.Data.ToString();
                }
            }
            // Reached after an approval, a decline or a handled InPayException; only a Stripe
            // token failure returns earlier.
            return paymentResult;
        }
    }
}
