/*
 * Runs one card sale through the InPay Icharge component and maps the gateway's reply into a
 * PaymentResult. DoTransaction builds the Icharge object from the chosen gateway, the name/value
 * configuration entries and the checkout's card and billing data. It adds settings that only
 * certain gateways need, then calls Sale once. Approved, declined and InPayException outcomes all
 * produce a filled PaymentResult. Configuration entries are looked up by name, and when a name
 * repeats the first match wins.
 */
using DealerPortal.Payment.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DealerPortal.Payment.Services
{
    public class GatewayService: IGatewayService
    {
        public Model.Datastructure.CheckOutV2.PaymentResult DoTransaction(Model.Datastructure.CheckOutV2.Checkout payment, List<Model.Datastructure.CheckOutV2.PaymentConfiguration> Configuration, nsoftware.InPay.IchargeGateways PaymentGateway)
        {
            Model.Datastructure.CheckOutV2.PaymentResult obj = new Model.Datastructure.CheckOutV2.PaymentResult();

            nsoftware.InPay.Icharge transaction = new nsoftware.InPay.Icharge();
            transaction.Gateway = PaymentGateway;
            // The gatewayurl name is matched case-insensitively, and the Count guard means
            // FirstOrDefault below finds an entry; with no such entry GatewayURL is left unset
            // here.
            if (Configuration.Where(x => x.Name.ToLower() == "gatewayurl").Count() > 0)
            {
                if (Configuration.Where(x => x.Name.ToLower() == "gatewayurl") != null)
                {
                    transaction.GatewayURL = Configuration.Where(x => x.Name.ToLower() == "gatewayurl").FirstOrDefault().Value;
                }
            }
            if (transaction.Gateway == nsoftware.InPay.IchargeGateways.gwUSAePay)
            {
                // USAePay hashing reuses the MerchantPassword entry, matched by exact case; if it
                // is absent, an empty HashSecret is still configured.
                string hashsecret = Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value;
                transaction.Config("HashSecret=" + hashsecret);
            }
            if (transaction.Gateway == nsoftware.InPay.IchargeGateways.gwFirstDataE4)
            {
                // For gwFirstDataE4 both the fdmskeyid and hashsecret entries must exist:
                // FirstOrDefault returns null for a missing one, and reading Value then throws
                // NullReferenceException, which the InPayException handler below does not catch.
                transaction.Config("FDMSKeyID=" + Configuration.Where(x => x.Name.ToLower() == "fdmskeyid").FirstOrDefault().Value);
                transaction.Config("HashSecret=" + Configuration.Where(x => x.Name.ToLower() == "hashsecret").FirstOrDefault().Value);
            }
            if (transaction.Gateway == nsoftware.InPay.IchargeGateways.gwAuthorizeNet)
            {
                // InvoiceNumber is forwarded only for gwAuthorizeNet.
                transaction.InvoiceNumber = payment.InvoiceNumber;
            }
            transaction.Card.ExpMonth = payment.PaymentCard.ExpMonth;
            transaction.Card.ExpYear = payment.PaymentCard.ExpYear;
            transaction.Card.Number = payment.PaymentCard.Number;
            transaction.Card.CVVData = payment.PaymentCard.CVV;
            transaction.Customer.Address = payment.BillToAddress.Address;
            transaction.Customer.City = payment.BillToAddress.City;
            transaction.Customer.Country = payment.BillToAddress.Country;
            transaction.Customer.Email = payment.BillToAddress.Email;
            transaction.Customer.FirstName = payment.BillToAddress.FirstName;
            transaction.Customer.LastName = payment.BillToAddress.LastName;
            transaction.Customer.Phone = payment.BillToAddress.PhoneNumber;
            transaction.Customer.State = payment.BillToAddress.State;
            transaction.Customer.Zip = payment.BillToAddress.ZipCode;
            // Login and password names are compared case-sensitively, unlike the lowercased
            // lookups above; a missing entry becomes an empty string.
            transaction.MerchantLogin = Configuration.Where(x => x.Name== "MerchantLogin").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantLogin").FirstOrDefault().Value;
            transaction.MerchantPassword = Configuration.Where(x => x.Name== "MerchantPassword").FirstOrDefault() == null ? "" : Configuration.Where(x => x.Name == "MerchantPassword").FirstOrDefault().Value;
            if (transaction.Gateway == nsoftware.InPay.IchargeGateways.gwWorldpayOnline)
            {
                // gwWorldpayOnline takes the amount in minor units, truncated rather than rounded:
                // a GrandTotal of 12.345 becomes 1234.5, is floored to 1234 and is sent as "1234".
                transaction.TransactionAmount = Math.Floor(payment.GrandTotal * (decimal)100).ToString();
            }
            else
            {
                // Invariant culture keeps '.' as the decimal separator whatever the server
                // culture, and decimal keeps its scale: 12.50 is sent as "12.50".
                transaction.TransactionAmount = payment.GrandTotal.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            transaction.RuntimeLicense = "YOUR_RUNTIME_LICENSE";
            try
            {
                // Declines come back through Response.Approved, and an InPayException thrown here
                // is mapped in the catch block instead.
                transaction.Sale();
                string cardType = Convert.ToString(transaction.Card.CardType);
                if (transaction.Response.Approved)
                {
                    obj.Approved = transaction.Response.Approved;
                    obj.PaymentSuccess = "Transaction Approved.";
                    obj.TransactionId = transaction.Response.TransactionId;
                    obj.ApprovalCode = transaction.Response.ApprovalCode;
                    obj.ApprovedAmount = transaction.Response.ApprovedAmount;
                    obj.AVSResult = transaction.Response.AVSResult;
                    obj.Code = transaction.Response.Code;
                    obj.CVVResult = transaction.Response.CVVResult;
                    obj.Data = transaction.Response.Data;
                    obj.ProcessorCode = transaction.Response.ProcessorCode;
                    obj.Text = transaction.Response.Text;
                    // The card type's string form is stored without its first two characters, so
                    // Substring needs that string to have at least two characters.
                    obj.CardType = cardType.Substring(2, cardType.Length - 2);
                }
                else
                {
                    obj.Approved = transaction.Response.Approved;
                    obj.PaymentSuccess = "Transaction Declined.";
                    obj.TransactionId = transaction.Response.TransactionId;
                    obj.ApprovalCode = transaction.Response.ApprovalCode;
                    obj.ApprovedAmount = transaction.Response.ApprovedAmount;
                    obj.AVSResult = transaction.Response.AVSResult;
                    obj.Code = transaction.Response.Code;
                    obj.CVVResult = transaction.Response.CVVResult;
                    obj.Data = transaction.Response.Data;
                    obj.ProcessorCode = transaction.Response.ProcessorCode;
                    obj.Text = transaction.Response.Text;
                    obj.CardType = cardType.Substring(2, cardType.Length - 2);
                }
            }
            catch (nsoftware.InPay.InPayException ex)
            {
                // After an exception the response may be partly filled. If Response.Approved still
                // reads true, every field is copied but Approved is then forced to false, so
                // callers see a failure with the gateway's details attached.
                obj.Approved = transaction.Response.Approved;
                string cardType = Convert.ToString(transaction.Card.CardType);
                if (transaction.Response.Approved)
                {
                    obj.Approved = false;
                    obj.PaymentSuccess = "Transaction Approved.";
                    obj.TransactionId = transaction.Response.TransactionId;
                    obj.ApprovalCode = transaction.Response.ApprovalCode;
                    obj.ApprovedAmount = transaction.Response.ApprovedAmount;
                    obj.AVSResult = transaction.Response.AVSResult;
                    obj.Code = transaction.Response.Code;
                    obj.CVVResult = transaction.Response.CVVResult;
                    obj.Data = transaction.Response.Data;
                    obj.ProcessorCode = transaction.Response.ProcessorCode;
                    obj.Text = transaction.Response.Text;
                    obj.CardType = cardType.Substring(2, cardType.Length - 2);
                    // PaymentError uses +=, which appends the exception message and the raw
                    // response data to whatever the result already held.
                    obj.PaymentError += "Transaction Error: " + ex.Message + transaction.Response.Data.ToString();
                    obj.ErrorCode = ex.Code.ToString();
                    obj.ErrorText = ex.Data.ToString();
                }
                else
                {
                    // Here only the error fields are set: Approved keeps the false value read
                    // above, and PaymentSuccess stays unset.
                    obj.PaymentError += "Transaction Error: " + ex.Message + transaction.Response.Data.ToString();
                    obj.ErrorCode = ex.Code.ToString();
                    obj.ErrorText = ex.Data.ToString();
                }
            }
            // The same result object is returned on the approved, declined and InPayException
            // paths.
            return obj;
        }
    }
}
