/*
 * Charges an order's payment card through a remote XML-over-HTTP payment service and writes the
 * outcome back onto the order. DoTransaction drives the flow. InitRequest reads the endpoint,
 * login and connection ticket from the settings list into instance fields and builds a document
 * holding the sign-on block. AddCardInfo then fills a charge request beneath it, SendRequest posts
 * the XML, and CheckSignonRs and ChargeResponse validate and parse the reply. InitRequest must run
 * before SendRequest because it sets the URL field, and every DoTransaction call overwrites those
 * fields. Failures to reach the service, find a setting or parse the reply surface as exceptions.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO;
using RenreBex.BO.SiteSettings;
using RenreBex.Common;



namespace RenreBex.BLL.OrderHelper
{
    public class IntuitQBMSAPI
    {
        //
        // For explanation and usage, refer to QuickBooks documentation titled QBMS_QuickStart.pdf 
        // or the XML specification (QBMSXML.pdf) for details. 
        //

        // ***************************************
        // Internal variables
        // ***************************************
        private string myConnTkt;
        /// <summary>
        /// Filled by InitRequest from the AppLogin setting and sent as ApplicationLogin in the
        /// sign-on block.
        /// </summary>
        private string myAppLogin;
        /// <summary>
        /// Filled by InitRequest from the URL setting; DoTransaction passes it to SendRequest.
        /// </summary>
        private string myReqURL;


        // ***************************************
        // Internal methods
        // ***************************************
        //IO routines
        private string SendRequest(string URL, string request) // POST
        {
            // Turn the request xml string into a byte array and post it to the specified URL. 
            ASCIIEncoding encoder = new ASCIIEncoding();
            // ContentLength is set from this byte array, so it matches exactly what is written to
            // the request stream below.
            byte[] requestBytes = encoder.GetBytes(request);

            // Tell the server what kind of request this is and how to process it.
            HttpWebRequest h = (HttpWebRequest)HttpWebRequest.Create(URL);
            h.Method = "POST";
            h.ContentLength = requestBytes.Length;
            h.ContentType = "application/x-qbmsxml";

            // The body is written and the stream closed before GetResponse, which sends the
            // request and waits for the reply.
            Stream requestStream = h.GetRequestStream();
            requestStream.Write(requestBytes, 0, requestBytes.Length);
            requestStream.Close();

            // GetResponse throws WebException for error statuses of 400 and above, so the else
            // branch below sees non-error codes other than 200 and 202.
            HttpWebResponse response = (HttpWebResponse)h.GetResponse();
            using (response)
            {
            // A null return here is turned into an exception by DoTransaction.
            if (h.HaveResponse)
            {
                if (response.StatusCode == HttpStatusCode.OK ||
                    response.StatusCode == HttpStatusCode.Accepted)
                {
                    StreamReader sr = new StreamReader(response.GetResponseStream());
                    string result = sr.ReadToEnd();
                    return result;
                }
                else
                {
                    throw new Exception("Request failed: " + response.StatusDescription);
                }
            }
            else
            {
                // No content in response
                return null;
            }
            }
        }

        // Get the client data and time 
        private string getClientDate()
        {
            // Uses local time, not UTC. The format is yyyy-MM-dd, a literal T, then 24-hour
            // HH:mm:ss, with no offset or fraction.
            DateTime theTime = DateTime.Now;
            string myDate;
            myDate = theTime.ToString("yyyy-MM-dd") + "T" + theTime.ToString("HH:mm:ss");
            return myDate;
        }

        // Process Request section
        //Simple Element creation method
        private XmlElement MakeSimpleEelement(XmlDocument doc, string tagName, string tagVal)
        {
            // Setting InnerText escapes characters such as & and < when the document is written
            // out, so values need no manual escaping.
            XmlElement element = doc.CreateElement(tagName);
            element.InnerText = tagVal;
            return element;
        }



        private XmlDocument InitRequest(List<BO.SiteSettings.SiteSetting> objPaymentConfiguration)
        {

            // Find returns null when no setting has that exact, case-sensitive Name, and reading
            // Value then throws NullReferenceException. All three settings are required.
            myReqURL = objPaymentConfiguration.Find(c => c.Name ==  "URL").Value;
            myAppLogin = objPaymentConfiguration.Find(c => c.Name == "AppLogin").Value;
            myConnTkt = objPaymentConfiguration.Find(c => c.Name == "Connection Ticket").Value;

            // Return a Document
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbmsxml", "version=\"4.5\""));

            // Root - QBMSXML
            XmlNode outerNode = doc.CreateElement("QBMSXML");
            doc.AppendChild(outerNode);

            // Sign On
            XmlNode signOnNode = doc.CreateElement("SignonMsgsRq");
            outerNode.AppendChild(signOnNode);

            // Request for a Desktop signon
            XmlNode desktopRq = doc.CreateElement("SignonDesktopRq");

            desktopRq.AppendChild(MakeSimpleEelement(doc, "ClientDateTime", getClientDate()));
            desktopRq.AppendChild(MakeSimpleEelement(doc, "ApplicationLogin", myAppLogin));
            desktopRq.AppendChild(MakeSimpleEelement(doc, "ConnectionTicket", myConnTkt));

            signOnNode.AppendChild(desktopRq);
            return doc;
        }


        /// <summary>
        /// Check to see whether the XML document has one of several valid containers for a session ticket
        /// </summary>
        /// <param name="doc">An XML document</param>
        private void CheckSignonRs(XmlDocument doc)
        {

            // Any one of these elements anywhere in the reply counts as a sign-on response; the
            // loop stops at the first one found.
            string[] signOnRs = { "SignonTicketRs", "SignonDesktopRs", "SignonAppCertRs" };
            XmlNodeList nl;
            bool hasSignOnRs = false;
            for (int i = 0; i < signOnRs.Length && !hasSignOnRs; i++)
            {
                nl = doc.GetElementsByTagName(signOnRs[i]);
                if (nl.Count > 0)
                {
                    hasSignOnRs = true;
                }
            }

            if (!hasSignOnRs)
            {
                throw new Exception("No SignonResponse found: " + doc.ToString());
            }

            nl = doc.GetElementsByTagName("SessionTicket");
            if (nl.Count > 0)
            {
                XmlNode node = nl.Item(0);
            }
        }


        private void AddCardInfo(XmlDocument doc, XmlElement request, string TransRequestID,
            string CCNum, string ExpireMonth, string ExpireYear,
            bool isCardPresent, string Amount,
            string CCName, string CCAddr, string CCZip, string CCCCode, string STAmount, string CSCode,
            bool IsECommerce, bool IsRecurring)
        {

            // Elements are appended in a fixed order: request ID, card number, expiry month and
            // year, the optional card-present flag, amount, then the optional fields.
            request.AppendChild(MakeSimpleEelement(doc, "TransRequestID", TransRequestID));
            request.AppendChild(MakeSimpleEelement(doc, "CreditCardNumber", CCNum));
            request.AppendChild(MakeSimpleEelement(doc, "ExpirationMonth", ExpireMonth));
            request.AppendChild(MakeSimpleEelement(doc, "ExpirationYear", ExpireYear));
            if (isCardPresent)
                request.AppendChild(MakeSimpleEelement(doc, "IsCardPresent", "true")); // if this element is not present the transaction will be treated as internet transaction
            request.AppendChild(MakeSimpleEelement(doc, "Amount", Amount));

            // optional elements
            if (CCName.Length > 0)
                request.AppendChild(MakeSimpleEelement(doc, "NameOnCard", CCName));
            // These optional strings are tested with Length, so an empty string omits the element
            // while null throws NullReferenceException. DoTransaction passes empty strings for the
            // commercial card code and sales tax.
            if (CCAddr.Length > 0)
                request.AppendChild(MakeSimpleEelement(doc, "CreditCardAddress", CCAddr));
            if (CCZip.Length > 0)
                request.AppendChild(MakeSimpleEelement(doc, "CreditCardPostalCode", CCZip));
            if (CCCCode.Length > 0)
                request.AppendChild(MakeSimpleEelement(doc, "CommercialCardCode", CCCCode));
            if (STAmount.Length > 0)
                request.AppendChild(MakeSimpleEelement(doc, "SalesTaxAmount", STAmount));
            if (CSCode.Length > 0)
                request.AppendChild(MakeSimpleEelement(doc, "CardSecurityCode", CSCode));
            // Flags add an element with the text true only when set. A false flag omits the
            // element rather than sending false.
            if (IsECommerce)
                request.AppendChild(MakeSimpleEelement(doc, "IsECommerce", "true"));
            if (IsRecurring)
                request.AppendChild(MakeSimpleEelement(doc, "IsRecurring", "true"));
        }


        public Order DoTransaction(Order objOrder, List<BO.SiteSettings.SiteSetting> objPaymentConfiguration)
        {
            // InitRequest also stores the endpoint URL that SendRequest uses below, so it has to
            // come first.
            XmlDocument doc = InitRequest(objPaymentConfiguration);
            //pass in a valid request ID to generate a unique transaction, if possible
            XmlElement chargeRq = doc.CreateElement("QBMSXMLMsgsRq");
            doc.DocumentElement.AppendChild(chargeRq);


            XmlElement customerChargeRq = doc.CreateElement("CustomerCreditCardChargeRq");
            chargeRq.AppendChild(customerChargeRq);
            DateTime theTime = DateTime.Now;
            // Parts are zero padded to a fixed width, so different times give different strings.
            // Two charges for one customer in the same second still collide.
            string myRqID = theTime.ToString("MM") + theTime.ToString("dd") + theTime.ToString("yyyy") +
            theTime.ToString("HH") + theTime.ToString("mm") + theTime.ToString("ss");
            // The request ID is the trimmed customer ID followed by the 14-digit stamp above. For
            // customer ID 42 it is 42 plus those 14 digits, 16 characters in all.
            string myTransNum = objOrder.Customer.ID.ToString().Trim() + myRqID; // base for transaction ID
            string myCCName = objOrder.Payment.PaymentCardType.Name;
            
            string myCCNum = objOrder.Payment.PaymentCardType.CardNumber;
            string myExpMonth = objOrder.Payment.PaymentCardType.ExpiryMonth;
            string myExpYear = objOrder.Payment.PaymentCardType.ExpiryYear;
            // Formats with two decimals, e.g. 12.5 becomes 12.50 and 3 becomes 3.00. The current
            // culture supplies the decimal separator.
            string myAmount = objOrder.Total.ToString("0.00");
            // The card address and postal code sent for verification come from the shipping
            // address.
            string myAdress = objOrder.ShippingAddress.AddressInfo;
            string myZip = objOrder.ShippingAddress.ZipCode;
            string myCCSC = objOrder.Payment.PaymentCardType.CVC;
            
            // Passes card not present and no commercial card code or sales tax. The CVC goes in as
            // the security code, and both the e-commerce and recurring flags are off.
            AddCardInfo(doc, customerChargeRq, myTransNum, myCCNum, myExpMonth, myExpYear, false, myAmount, myCCName, myAdress, myZip, "", "", myCCSC, false, false);

            // Send the request
            string response = SendRequest(myReqURL, doc.OuterXml);
            if (response == null)
                throw new Exception("No response from SendRequest");

            // Unpack the response
            XmlDocument responseDoc = new XmlDocument();
            // Clearing the resolver keeps the parser from fetching external DTDs or entities the
            // reply might reference.
            responseDoc.XmlResolver = null;
            responseDoc.LoadXml(response);
            CheckSignonRs(responseDoc); // update session ticket
            // Throws if CustomerCreditCardChargeRs is missing, before any order field is changed.
            ChargeResponse cResponse = new ChargeResponse(responseDoc);
            // Keeps only the last four characters. A number shorter than four makes Substring
            // throw after the charge was already sent.
            string maskedCard = myCCNum.Substring(myCCNum.Length - 4, 4);
            // The full card number on the order is replaced by the encrypted last four, whether or
            // not the charge succeeded.
            objOrder.Payment.PaymentCardType.CardNumber = Payment_EncryptDecrypt.AesEncryption(maskedCard);
            objOrder.Payment.PaymentCardType.DateTime = DateTime.Now;
            objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseCodeOrResultCode = Utility.ToString(cResponse.ResultCode);
            // IsError starts false for every reply and is set true again only in the failure
            // branch.
            objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = false;
            // Success means ResultCode rendered as the string 0. A reply lacking statusCode also
            // parses to 0 and takes this branch.
            if (objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseCodeOrResultCode == "0")
            {
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = cResponse.CreditCardTransID;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AuthorizationCodeOrNumber = cResponse.AuthorizationCode;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ClientTransID = cResponse.ClientTransID;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = true;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = string.Empty;
            }
            else
            {
                // On failure the identifiers are cleared and the reply's statusMessage becomes the
                // error text.
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = string.Empty;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AuthorizationCodeOrNumber = string.Empty;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ClientTransID = string.Empty;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = false;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = true;
                objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = cResponse.ResultMessage;
            }

            return objOrder;

        }

        /// <summary>
        /// Appends the three fields a refund request carries, in order: request ID, the original
        /// transaction's CreditCardTransID, then amount.
        /// </summary>
        private void AddRefundCardInfo(XmlDocument doc, XmlElement request, string TransRequestID,
           string CreditCardTransID,
           string Amount)
        {
            request.AppendChild(MakeSimpleEelement(doc, "TransRequestID", TransRequestID));
            request.AppendChild(MakeSimpleEelement(doc, "CreditCardTransID", CreditCardTransID));
            request.AppendChild(MakeSimpleEelement(doc, "Amount", Amount));
        }

    }
}
