/*
 * Sends an order's card payment to one of several payment gateways, chosen by the payment type ID,
 * and writes the gateway's answer back onto the same order object. DoTransaction first loads the
 * user's site settings. For the chosen gateway it finds that gateway's own settings row and takes
 * as credentials every row whose ConfigID equals that row's ID. It then builds the request from
 * the shipping address, card fields and total, sends it, and copies the reply into
 * Payment.PaymentCardType.OnlineOrderPayments and its PaymentDetails. Most branches then replace
 * the stored card number with the AesEncryption result of its last four characters. The static
 * helpers ProcessReply, GetTemplate, GetContent and EnumerateValues build the message text for a
 * CyberSource reply whose decision is not ACCEPT.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;

using Newtonsoft.Json;

using RenreBex.BLL.CyberSource;
using RenreBex.BO;
using RenreBex.BO.SiteSettings;
using RenreBex.Common;
using PnPSend;
using USAePayAPI;

namespace RenreBex.BLL.OrderHelper
{
    /// <summary>
    /// Helper class which has all methods related to order payment functionality.
    /// </summary>
    public class PaymentHelper
    {
        //Instanciating SiteSettings BLL
        SiteSettings objSiteSettingsBLL = new SiteSettings();

        /// <summary>
        /// Do transaction call Payments as per payment method type.
        /// </summary>
        /// <param name="objOrder">object to get OrderDetails.</param>
        /// <returns>The order object with payment status and results.</returns>
        public RenreBex.BO.Order DoTransaction(RenreBex.BO.Order objOrder, int userID)
        {
            // Work starts only when the order, its Payment, Payment.Type and a positive type ID
            // are all present. Otherwise the order is returned as passed in, which is null when
            // objOrder was null. A type ID outside the branches below (1 to 10) also falls through
            // and returns the order with no fields changed.
            if (objOrder != null && objOrder.Payment != null && objOrder.Payment.Type != null && objOrder.Payment.Type.ID > 0)
            {

                SiteSettings objCommonBLL = new SiteSettings();
                var objSiteSettings = new SiteSettings();
                // All site settings for the user are loaded once, and each gateway branch filters
                // this array for its own credential rows. A row named "PaymentMethods" must exist:
                // without it FirstOrDefault returns null and reading .ID throws
                // NullReferenceException before any gateway is contacted.
                RenreBex.BO.SiteSettings.SiteSetting[] objSiteSettingForPaymentMethod = objSiteSettings.GetAllSiteSettingEntity(userID);
                int intSiteSettingID = objSiteSettingForPaymentMethod.Where(x => x.ConfigName == "PaymentMethods").FirstOrDefault().ID;
                // The settings group under the PaymentMethods row is fetched for every call, but
                // only the type 8 branch reads it, through objSiteSettingGroupType.SiteSettings.
                RenreBex.BO.SiteSettings.SiteSettingGroupType objSiteSettingGroupType = new SiteSettings().GetAllSiteSettingsByGroupID(intSiteSettingID, userID);

                int intConfigID = objOrder.Payment.Type.ID;
                // A second full settings array, used only to find each gateway's own row by
                // lower-cased ConfigName. That row's ID is the ConfigID shared by the gateway's
                // credential rows. For example, if the row named PayPal has ID 12, the PayPal
                // credentials are the rows of objSiteSettingForPaymentMethod whose ConfigID is 12.
                RenreBex.BO.SiteSettings.SiteSetting[] arrObjSiteSetting = objCommonBLL.GetAllSiteSettingEntity(userID);
                int intNewConfigID = 0;
                string SaleResultsURL = string.Empty;

                //PayPal 
                if (intConfigID == 1)//Paypal
                {
                    // Only the stored name is lower-cased, so "PayPal" or "PAYPAL" both match
                    // "paypal". If no row matches, FirstOrDefault gives null and .ID throws.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "paypal").FirstOrDefault().ID;

                    string nvpUsername = string.Empty, nvpPassword = string.Empty, nvpSignature = string.Empty, PayPalURL = string.Empty, version = string.Empty, resArray = string.Empty;
                    string ipAddress = string.Empty;

                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();
                    // Name, street, city, state code, country and zip for this request all come
                    // from the shipping address. State.Code is used here, where several other
                    // branches send State.Name.
                    string firstName = objOrder.ShippingAddress.FirstName;
                    string lastName = objOrder.ShippingAddress.LastName;
                    string address = objOrder.ShippingAddress.AddressInfo;
                    string city = objOrder.ShippingAddress.CityName;
                    string state = objOrder.ShippingAddress.State.Code;
                    string country = objOrder.ShippingAddress.Country.Name;
                    string zipCode = objOrder.ShippingAddress.ZipCode;
                    string cardNumber = objOrder.Payment.PaymentCardType.CardNumber;
                    string cardType = objOrder.Payment.PaymentCardType.Name;
                    string cVV = objOrder.Payment.PaymentCardType.CVC;
                    // int.Parse throws FormatException on a month or year that is not plain
                    // digits. That happens before any request is sent, so nothing reaches the
                    // gateway.
                    int expMonth = int.Parse(objOrder.Payment.PaymentCardType.ExpiryMonth);
                    int expYear = int.Parse(objOrder.Payment.PaymentCardType.ExpiryYear);
                    // The card type is the upper-cased card name, so "Visa" becomes "VISA". Only
                    // the exact text "American Express" is mapped to "AMEX". A name written
                    // "american express" fails that test and is sent as "AMERICAN EXPRESS".
                    String credCardType = cardType.ToUpper();
                    if (cardType == "American Express")
                    {
                        credCardType = "AMEX";
                    }
                    // List.Find returns null when no row has the name. Each of these lookups
                    // therefore throws NullReferenceException if the Username, Password, IP Url,
                    // Signature or URL row is missing for this gateway.
                    nvpUsername = listSiteSetting.Find(c => c.ConfigName == "Username").Value;
                    nvpPassword = listSiteSetting.Find(c => c.ConfigName == "Password").Value;
                    ipAddress = listSiteSetting.Where(d => d.ConfigName == "IP Url").FirstOrDefault().Value;
                    nvpSignature = listSiteSetting.Find(c => c.ConfigName == "Signature").Value;
                    PayPalURL = listSiteSetting.Find(c => c.ConfigName == "URL").Value;
                    // Every free-text value is URL-encoded. EXPDATE is the month padded to two
                    // digits followed by the year as given, so month 3 and year 2027 give
                    // "032027". Country, country code, currency, PAYMENTACTION and VERSION are
                    // fixed for every order. The amount is Total in its default string form.
                    string nvpStr = "USER=" + HttpUtility.UrlEncode(nvpUsername) +
                                        "&PWD=" + HttpUtility.UrlEncode(nvpPassword) +
                                        "&SIGNATURE=" + HttpUtility.UrlEncode(nvpSignature) +
                                        "&METHOD=DoDirectPayment" +
                                        "&CREDITCARDTYPE=" + HttpUtility.UrlEncode(credCardType) +
                                        "&ACCT=" + HttpUtility.UrlEncode(cardNumber) +
                                        "&EXPDATE=" + expMonth.ToString("00") + expYear +
                                        "&CVV2=" + HttpUtility.UrlEncode(cVV) +
                                        "&AMT=" + objOrder.Total +
                                        "&FIRSTNAME=" + HttpUtility.UrlEncode(firstName) +
                                        "&LASTNAME=" + HttpUtility.UrlEncode(lastName) +
                                        "&IPADDRESS=" + HttpUtility.UrlEncode(ipAddress) +
                                        "&STREET=" + HttpUtility.UrlEncode(address) +
                                        "&CITY=" + HttpUtility.UrlEncode(city) +
                                        "&STATE=" + HttpUtility.UrlEncode(state) +
                                        "&COUNTRY=USA&ZIP=" + HttpUtility.UrlEncode(zipCode) +
                                        "&COUNTRYCODE=US" +
                                        "&CURRENCYCODE=USD" +
                                        "&PAYMENTACTION=Sale" +
                                        "&VERSION=2.3";
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(PayPalURL);
                    req.Method = "POST";
                    StreamWriter requestWriter = new StreamWriter(req.GetRequestStream());
                    requestWriter.Write(nvpStr);
                    // Closing the writer flushes the text and ends the request stream. The body
                    // must be complete before the response is requested on the next lines.
                    requestWriter.Close();
                    HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                    StreamReader sr = new StreamReader(req.GetResponse().GetResponseStream());
                    resArray = sr.ReadToEnd();
                    sr.Close();
                    string paymentResult = string.Empty;
                    // The whole reply is URL-decoded first and only then split into name=value
                    // pairs on '&'.
                    string[] splitArr = HttpUtility.UrlDecode(resArray).Split('&');
                    Hashtable hash = new Hashtable();
                    foreach (string item in splitArr)
                    {
                        string[] fieldValue = item.Split('=');
                        // Each pair must contain '=' and every name must be unique. A pair without
                        // '=' leaves fieldValue[1] out of range, and Hashtable.Add throws on a
                        // repeated key. Only the text between the first and second '=' is kept as
                        // the value.
                        hash.Add(fieldValue[0], fieldValue[1]);
                    }
                    // A Hashtable indexer yields null for a missing key. ACK, CORRELATIONID and
                    // TIMESTAMP must therefore be in the reply, or ToString throws
                    // NullReferenceException.
                    string ack = hash["ACK"].ToString();
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = hash["ACK"].ToString();
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.CorrelationID = hash["CORRELATIONID"].ToString();
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.TimeStamp = hash["TIMESTAMP"].ToString();
                    // The stored card number is replaced by the AesEncryption result of its last
                    // four characters. For a number ending in 1234, only "1234" is passed in. The
                    // full number stays in the local cardNumber. A number shorter than four
                    // characters makes Substring throw ArgumentOutOfRangeException.
                    objOrder.Payment.PaymentCardType.CardNumber = RenreBex.Common.Payment_EncryptDecrypt.AesEncryption(cardNumber.Substring((cardNumber.Length) - 4, 4));
                    objOrder.Payment.PaymentCardType.DateTime = DateTime.Now;
                    // IsError starts false here and becomes true only on the failure path below.
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = false;
                    // Both Success and SuccessWithWarning count as approved, and any other ACK
                    // takes the error path. On approval TRANSACTIONID must be in the reply, or
                    // ToString on the null entry throws.
                    if (ack == "Success" || ack == "SuccessWithWarning")
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = true;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = hash["TRANSACTIONID"].ToString();
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorCode = "";
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = "";
                    }
                    else
                    {

                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = true;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = false;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = "";
                        string errorCodes = "";
                        string error = "";
                        // Error details come only from the numbered fields L_ERRORCODE0 to 4 and
                        // L_LONGMESSAGE0 to 4, and absent or empty entries are skipped. If index 0
                        // carries code X and index 2 carries code Y, ErrorCode becomes "X,Y". Long
                        // messages are joined the same way. An error at index 5 or above is not
                        // collected.
                        for (int i = 0; i < 5; i++)
                        {
                            if (hash.Contains("L_ERRORCODE" + i.ToString()) && hash["L_ERRORCODE" + i.ToString()].ToString() != "")
                            {
                                if (errorCodes == "")
                                {
                                    errorCodes = hash["L_ERRORCODE" + i.ToString()].ToString();
                                }
                                else
                                {
                                    errorCodes = errorCodes + "," + hash["L_ERRORCODE" + i.ToString()].ToString();
                                }
                            }
                            if (hash.Contains("L_LONGMESSAGE" + i.ToString()) && hash["L_LONGMESSAGE" + i.ToString()].ToString() != "")
                            {
                                if (error == "")
                                {
                                    error = hash["L_LONGMESSAGE" + i.ToString()].ToString();
                                }
                                else
                                {
                                    error = error + "," + hash["L_LONGMESSAGE" + i.ToString()].ToString();
                                }
                            }

                        }
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorCode = errorCodes;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = error;
                        // The same joined long-message text goes into both Error and ErrorMessage.
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = error;
                    }

                }
                //PayJunction
                else if (intConfigID == 2)
                {
                    // The gateway row is found by the lower-cased name "payjunction", and its
                    // credential rows by ConfigID, as in the other branches.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "payjunction").FirstOrDefault().ID;
                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();

                    // The URL, Username and Password rows are required. FirstOrDefault().Value
                    // throws NullReferenceException when any of them is missing.
                    SaleResultsURL = listSiteSetting.Where(c => c.ConfigName == "URL").FirstOrDefault().Value;
                    string parameter1 = PayJunctionEncode("dc_logon", listSiteSetting.Where(c => c.ConfigName == "Username").FirstOrDefault().Value);
                    string parameter2 = PayJunctionEncode("dc_password", listSiteSetting.Where(c => c.ConfigName == "Password").FirstOrDefault().Value);
                    string parameter3 = PayJunctionEncode("dc_first_name", objOrder.ShippingAddress.FirstName);
                    string parameter4 = PayJunctionEncode("dc_last_name", objOrder.ShippingAddress.LastName);
                    string parameter5 = PayJunctionEncode("dc_number", objOrder.Payment.PaymentCardType.CardNumber);
                    string parameter6 = PayJunctionEncode("dc_expiration_month", objOrder.Payment.PaymentCardType.ExpiryMonth);
                    string parameter7 = PayJunctionEncode("dc_expiration_year", objOrder.Payment.PaymentCardType.ExpiryYear);
                    string parameter8 = PayJunctionEncode("dc_verification_number", objOrder.Payment.PaymentCardType.CVC);
                    string parameter9 = PayJunctionEncode("dc_address", objOrder.ShippingAddress.AddressInfo);
                    string parameter10 = PayJunctionEncode("dc_city", objOrder.ShippingAddress.CityName);
                    string parameter11 = PayJunctionEncode("dc_state", objOrder.ShippingAddress.State.Name);
                    string parameter12 = PayJunctionEncode("dc_country", objOrder.ShippingAddress.Country.Name);
                    string parameter13 = PayJunctionEncode("dc_zipcode", objOrder.ShippingAddress.ZipCode);
                    string parameter14 = PayJunctionEncode("dc_transaction_type", "AUTHORIZATION_CAPTURE");
                    string parameter15 = PayJunctionEncode("dc_transaction_amount", Utility.ToString(objOrder.Total));
                    string parameter16 = PayJunctionEncode("dc_version", "1.2");

                    string Parameter = "?" + parameter1 + "&" + parameter2 + "&" + parameter3 + "&" + parameter4 + "&" + parameter5 + "&" + parameter6 + "&" + parameter7 + "&" + parameter9 + "&" + parameter10 + "&" + parameter11 + "&" + parameter12 + "&" + parameter13 + "&" + parameter14 + "&" + parameter15 + "&" + parameter16;
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(SaleResultsURL + Parameter);
                    // The unmasked card number is saved before the call. The success path masks
                    // from it, and the catch block measures its length.
                    string cardNumber = objOrder.Payment.PaymentCardType.CardNumber;
                    objOrder.Payment.PaymentCardType.DateTime = DateTime.Now;

                    // The request below is a form-encoded POST that asks for JSON. Its Basic
                    // authorization value is the Base64 of the UTF-8 bytes of Token, and the
                    // application key travels in its own header.
                    UTF8Encoding encoding = new UTF8Encoding();
                    String Token = "PAYJUNCTION_LOGIN:PAYJUNCTION_PASSWORD";
                    String URI = "https://api.payjunctionlabs.com/transactions";
                    KeyValuePair<string, string> AuthorisationParameter = new KeyValuePair<string, string>("Authorization", "Basic " + Convert.ToBase64String(encoding.GetBytes(Token)));
                    KeyValuePair<string, string> ApplicationKeyParameter = new KeyValuePair<string, string>("X-PJ-Application-Key", "PAYJUNCTION_APPLICATION_KEY");
                    string action = "action=CHARGE&cardNumber=" + objOrder.Payment.PaymentCardType.CardNumber + "&cardExpMonth=" + objOrder.Payment.PaymentCardType.ExpiryMonth + "&cardExpYear=" + objOrder.Payment.PaymentCardType.ExpiryYear + "&amountBase=" + Utility.ToString(objOrder.Total) + "&cardCvv=" + objOrder.Payment.PaymentCardType.CVC;
                    // ContentLength is set from these UTF-8 bytes, and the same buffer is written,
                    // so the declared length and the body agree.
                    byte[] buf = encoding.GetBytes(action);

                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(URI);
                    webRequest.Method = "POST";
                    webRequest.Headers[AuthorisationParameter.Key] = AuthorisationParameter.Value;
                    webRequest.Headers[ApplicationKeyParameter.Key] = ApplicationKeyParameter.Value;
                    webRequest.KeepAlive = true;
                    webRequest.Accept = "application/json";
                    webRequest.MediaType = "application/json";
                    webRequest.ContentType = "application/x-www-form-urlencoded;charset=UTF-8";
                    webRequest.ContentLength = buf.Length;
                    // Opening the connection and writing the body happen outside the try. A
                    // failure at this point is not caught by this branch and leaves DoTransaction
                    // as an exception.
                    webRequest.GetRequestStream().Write(buf, 0, buf.Length);
                    try
                    {
                        // GetResponse throws WebException for an HTTP error status. That case,
                        // like any failure while reading the JSON, goes to the catch below.
                        using (WebResponse webResponse = webRequest.GetResponse())
                        {
                            using (var streamReader = new StreamReader(webResponse.GetResponseStream()))
                            {
                                // The reply is parsed as dynamic JSON. Approval comes from
                                // response.approved, the ID from transactionId, and the message
                                // and code from response.message and response.code.
                                var Responses = JsonConvert.DeserializeObject<dynamic>(streamReader.ReadToEnd());
                                // The card is masked the same way as in the PayPal branch, from
                                // the number saved before the call.
                                objOrder.Payment.PaymentCardType.CardNumber = RenreBex.Common.Payment_EncryptDecrypt.AesEncryption(cardNumber.Substring((cardNumber.Length) - 4, 4));
                                objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = Responses.response.approved.Value;
                                objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = Utility.ToString(Responses.transactionId.Value);
                                objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = Responses.response.message;
                                objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseCodeOrResultCode = Responses.response.code;
                                objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = Responses.response.message;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in the try marks the payment failed, keeps the exception
                        // text in Error and records "Declined" as the response message. The
                        // user-facing ErrorMessage is picked from field lengths alone.
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = true;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = false;

                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = ex.Message;
                        // The shown message is chosen from field lengths alone. A card
                        // number other than 16 characters gives "Invalid Credit Card", then a CVC
                        // other than 3 characters gives "Invalid CVV", and anything else gives the
                        // date message.
                        int LengthCardNo = cardNumber.Length;
                        int LengthCardCVV = objOrder.Payment.PaymentCardType.CVC.Length;
                        // For a 15-character card number the message is "Invalid Credit Card"
                        // whatever the CVC is. A 16-character number with a 4-character CVC gives
                        // "Invalid CVV". A 16-character number with a 3-character CVC gives the
                        // date message.
                        if (LengthCardNo != 16)
                        {
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = "Invalid Credit Card";
                        }
                        else if (LengthCardCVV != 3)
                        {
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = "Invalid CVV";
                        }
                        else
                        {
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = "Invalid Date Or Month";
                        }
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = "Declined";
                    }
                }
                //Authorize.Net
                else if (intConfigID == 3)
                {
                    // The credential rows used here are URL, API LoginID and Transaction Key.
                    // FirstOrDefault().Value throws if any of them is missing.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "authorize.net").FirstOrDefault().ID;
                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();

                    SaleResultsURL = listSiteSetting.Where(c => c.ConfigName == "URL").FirstOrDefault().Value;

                    Dictionary<string, string> Data = new Dictionary<string, string>();

                    Data.Add("x_login", listSiteSetting.Where(c => c.ConfigName == "API LoginID").FirstOrDefault().Value);
                    Data.Add("x_tran_key", listSiteSetting.Where(c => c.ConfigName == "Transaction Key").FirstOrDefault().Value);
                    // The reply is requested as text delimited by '|', and the Split('|') below
                    // depends on that delimiter. The relay flag, the AUTH_CAPTURE type and the CC
                    // method are fixed for every order.
                    Data.Add("x_delim_data", "TRUE");
                    Data.Add("x_delim_char", "|");
                    Data.Add("x_relay_response", "FALSE");
                    Data.Add("x_type", "AUTH_CAPTURE");
                    Data.Add("x_method", "CC");
                    Data.Add("x_card_num", objOrder.Payment.PaymentCardType.CardNumber);
                    Data.Add("x_card_code", objOrder.Payment.PaymentCardType.CVC);
                    // Expiry is the month left-padded to two digits plus the year as stored. Month
                    // "3" and year "2027" give "032027", and a two-digit month is left unchanged.
                    Data.Add("x_exp_date", objOrder.Payment.PaymentCardType.ExpiryMonth.PadLeft(2, '0') + objOrder.Payment.PaymentCardType.ExpiryYear);
                    Data.Add("x_amount", Utility.ToString(objOrder.Total));
                    Data.Add("x_description", "");
                    Data.Add("x_first_name", objOrder.ShippingAddress.FirstName);
                    Data.Add("x_last_name", objOrder.ShippingAddress.LastName);
                    Data.Add("x_address", objOrder.ShippingAddress.AddressInfo);
                    Data.Add("x_city", objOrder.ShippingAddress.CityName);
                    Data.Add("x_state", objOrder.ShippingAddress.State.Name);
                    Data.Add("x_country", objOrder.ShippingAddress.Country.Name);
                    Data.Add("x_zip", objOrder.ShippingAddress.ZipCode);
                    Data.Add("x_phone", objOrder.ShippingAddress.PhoneNumber);

                    string Parameter = "";
                    foreach (KeyValuePair<string, string> item in Data)
                    {
                        // Each value is URL-encoded with SolrNet's HttpUtility, while keys are
                        // written as they are. The loop leaves a trailing '&', which the next line
                        // trims.
                        Parameter += item.Key + "=" + SolrNet.Utils.HttpUtility.UrlEncode(item.Value) + "&";
                    }
                    Parameter = Parameter.TrimEnd('&');

                    HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(SaleResultsURL);
                    webrequest.Method = "POST";
                    // ContentLength counts characters. The keys are ASCII and URL-encoded values
                    // contain only ASCII, so this count equals the number of bytes the
                    // StreamWriter sends.
                    webrequest.ContentLength = Parameter.Length;
                    webrequest.ContentType = "application/x-www-form-urlencoded";

                    StreamWriter requestWriter = new StreamWriter(webrequest.GetRequestStream());

                    requestWriter.Write(Parameter);
                    requestWriter.Close();

                    string resArray;

                    // The full reply is read before parsing. The reader is disposed by the using
                    // block.
                    using (StreamReader responseReader = new StreamReader(((HttpWebResponse)webrequest.GetResponse()).GetResponseStream()))
                    {
                        resArray = responseReader.ReadToEnd();
                        responseReader.Close();
                    }

                    // Fields are read by position. Index 0 is compared with "1" for approval,
                    // index 2 is the reason code checked for 44 and 45, and index 3 is the reason
                    // text. Index 4 is stored as the authorization code, index 5 is the AVS
                    // letter, index 6 is the transaction ID, and index 38 is the card code letter.
                    // Indexes 0, 3 and 4 are read on every reply, so a reply with fewer than five
                    // fields throws IndexOutOfRangeException.
                    string[] ArrRes = resArray.Split('|');
                    string ErrorMessage = "";

                    // The card is masked before the reply is inspected, so approved and declined
                    // results both store the masked value.
                    string cardNumber = objOrder.Payment.PaymentCardType.CardNumber;
                    objOrder.Payment.PaymentCardType.CardNumber = RenreBex.Common.Payment_EncryptDecrypt.AesEncryption(cardNumber.Substring((cardNumber.Length) - 4, 4));
                    objOrder.Payment.PaymentCardType.DateTime = DateTime.Now;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseCodeOrResultCode = Utility.ToString(ArrRes[0]);
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AuthorizationCodeOrNumber = Utility.ToString(ArrRes[4]);
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = Utility.ToString(ArrRes[3]);

                    // Only response code "1" counts as approved. Every other code clears
                    // TransactionID and builds an error message.
                    if (ArrRes[0].ToString() == "1")
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = Utility.ToString(ArrRes[6]);
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = true;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = string.Empty;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = false;
                    }
                    else
                    {
                        // The base message is the reason text with the reason code in brackets, so
                        // text T and code 45 give "T (45)". Reason 44 adds a card code explanation
                        // and reason 45 adds an AVS explanation. A letter not listed in either
                        // switch adds only the lead-in sentence.
                        ErrorMessage = ArrRes[3].ToString() + " (" + ArrRes[2].ToString() + ")";
                        if (ArrRes[2].ToString() == "44")
                        {
                            ErrorMessage += " Credit Card Code Verification (CCV) returned the following error: ";
                            switch (ArrRes[38].ToString()) // Card Code Response
                            {
                                case "N":
                                    ErrorMessage += " Card Code does not match.";
                                    break;
                                case "P":
                                    ErrorMessage += " Card Code was not processed.";
                                    break;
                                case "S":
                                    ErrorMessage += " Card Code should be on card but was not indicated.";
                                    break;
                                case "U":
                                    ErrorMessage += " Issuer was not certified for Card Code.";
                                    break;
                            }
                        }

                        if (ArrRes[2].ToString() == "45")
                        {
                            if (ErrorMessage.Length > 1)
                            {
                                ErrorMessage += "<br />n";
                            }

                            ErrorMessage += " Address Verification System (AVS) returned the following error: ";
                            // With reason 45 and AVS letter "Z", the message ends with " the zip
                            // code matches, but the address does not." Letters are matched
                            // case-sensitively, so a lower-case letter adds nothing beyond the
                            // lead-in.
                            switch (ArrRes[5].ToString()) // AVS Response
                            {
                                case "A":
                                    ErrorMessage += " the zip code entered does not match the billing address.";
                                    break;
                                case "B":
                                    ErrorMessage += " no information was provided for the AVS check.";
                                    break;
                                case "E":
                                    ErrorMessage += " a general error occurred in the AVS system.";
                                    break;
                                case "G":
                                    ErrorMessage += " the credit card was issued by a non-US bank.";
                                    break;
                                case "N":
                                    ErrorMessage += " neither the entered street address nor zip code matches the billing address.";
                                    break;
                                case "P":
                                    ErrorMessage += " AVS is not applicable for this transaction.";
                                    break;
                                case "R":
                                    ErrorMessage += " please retry the transaction; the AVS system was unavailable or timed out.";
                                    break;
                                case "S":
                                    ErrorMessage += " the AVS service is not supported by your credit card issuer.";
                                    break;
                                case "U":
                                    ErrorMessage += " address information is unavailable for the credit card.";
                                    break;
                                case "W":
                                    ErrorMessage += " the 9 digit zip code matches, but the street address does not.";
                                    break;
                                case "Z":
                                    ErrorMessage += " the zip code matches, but the address does not.";
                                    break;
                            }
                        }

                        // On failure, TransactionID is cleared, both flags are set for failure,
                        // and the built message goes into both Error and ErrorMessage.
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = string.Empty;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = false;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = true;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = ErrorMessage;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = ErrorMessage;
                    }
                }
                //PayPal Website Payments Payment Gateway 
                else if (intConfigID == 4)//Paypal
                {
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "paypal").FirstOrDefault().ID;
                }
                //PnP ship
                else if (intConfigID == 5)
                {
                    // The Username and Password rows are required. The request is a query string
                    // handed to PnPSend.Plugnpay.PnPSend together with a fixed endpoint.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "plugnplay").FirstOrDefault().ID;
                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();
                    PnPSend.Plugnpay payPlugnPlay = new PnPSend.Plugnpay();
                    string querystring = string.Empty;
                    querystring = querystring + "publisher-name=" + HttpUtility.UrlEncode(listSiteSetting.FirstOrDefault(c => c.ConfigName == "Username").Value);
                    querystring = querystring + "&publisher-password=" + HttpUtility.UrlEncode(listSiteSetting.FirstOrDefault(c => c.ConfigName == "Password").Value);
                    querystring = querystring + "&card-amount=" + objOrder.Total;
                    querystring = querystring + "&card-name=" + HttpUtility.UrlEncode(objOrder.ShippingAddress.FirstName + " " + objOrder.ShippingAddress.LastName);
                    // Addresses longer than 39 characters are split: card-address1 gets the first
                    // 38 characters and card-address2 everything from index 38. A 45-character
                    // address becomes 38 plus 7 characters. A 39-character address is sent whole,
                    // with card-address2 empty.
                    querystring = querystring + "&card-address1=" + HttpUtility.UrlEncode(objOrder.ShippingAddress.AddressInfo.Length > 39 ? objOrder.ShippingAddress.AddressInfo.Substring(0, 38) : objOrder.ShippingAddress.AddressInfo);
                    querystring = querystring + "&card-address2=" + HttpUtility.UrlEncode(objOrder.ShippingAddress.AddressInfo.Length > 39 ? objOrder.ShippingAddress.AddressInfo.Substring(38) : "");
                    // A city longer than 39 characters is cut to its first 38 characters.
                    querystring = querystring + "&card-city=" + HttpUtility.UrlEncode(objOrder.ShippingAddress.CityName.Length > 39 ? objOrder.ShippingAddress.CityName.Substring(0, 38) : objOrder.ShippingAddress.CityName);
                    // State and country names are sent only when they are at most two characters
                    // long, otherwise as empty text. "TX" passes unchanged, and "Texas" is sent
                    // empty.
                    querystring = querystring + "&card-state=" + HttpUtility.UrlEncode(objOrder.ShippingAddress.State.Name.Length > 2 ? "" : objOrder.ShippingAddress.State.Name);
                    // A zip longer than 10 characters is cut to its first 9. A zip of up to 10
                    // characters goes whole.
                    querystring = querystring + "&card-zip=" + HttpUtility.UrlEncode(objOrder.ShippingAddress.ZipCode.Length > 10 ? objOrder.ShippingAddress.ZipCode.Substring(0, 9) : objOrder.ShippingAddress.ZipCode);
                    querystring = querystring + "&card-country=" + HttpUtility.UrlEncode(objOrder.ShippingAddress.Country.Name.Length > 2 ? "" : objOrder.ShippingAddress.Country.Name);
                    querystring = querystring + "&card-number=" + HttpUtility.UrlEncode(objOrder.Payment.PaymentCardType.CardNumber);
                    // Expiry is month and year joined by '/', for example "3/2027", and the joined
                    // text is URL-encoded.
                    querystring = querystring + "&card-exp=" + HttpUtility.UrlEncode(objOrder.Payment.PaymentCardType.ExpiryMonth + "/" + objOrder.Payment.PaymentCardType.ExpiryYear);
                    querystring = querystring + "&card-cvv=" + HttpUtility.UrlEncode(objOrder.Payment.PaymentCardType.CVC);
                    // The reply text is split on '&' into name=value pieces, which are read both
                    // by position and by name. Each value is the text after the first '=' and up
                    // to any second one. Values are not URL-decoded here.
                    string[] resPlugnpay = payPlugnPlay.PnPSend(querystring, "https://pay1.plugnpay.com/payment/pnpremote.cgi").ToString().Split('&');

                    string cardNumber = objOrder.Payment.PaymentCardType.CardNumber;
                    objOrder.Payment.PaymentCardType.CardNumber = RenreBex.Common.Payment_EncryptDecrypt.AesEncryption(cardNumber.Substring((cardNumber.Length) - 4, 4));
                    objOrder.Payment.PaymentCardType.DateTime = DateTime.Now;
                    // The piece at index 5 supplies the authorization code, so a reply with fewer
                    // than six pieces throws IndexOutOfRangeException here.
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AuthorizationCodeOrNumber = Utility.ToString(resPlugnpay[5].Split('=').GetValue(1));

                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = false;
                    // Anything other than exactly "success" at index 0 is a failure, and its
                    // message comes from the piece at index 31. IsError stays false on both paths.
                    if (resPlugnpay[0].Split('=').GetValue(1).ToString() != "success")
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = Utility.ToString(resPlugnpay[31].Split('=').GetValue(1));
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = false;
                    }
                    else
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = true;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = false;
                    }

                    // The first piece whose text contains "orderID=" supplies TransactionID. If no
                    // piece matches, FirstOrDefault returns null and ToString throws
                    // NullReferenceException.
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = Utility.ToString(resPlugnpay.FirstOrDefault(a => a.Contains("orderID=")).ToString().Split('=').GetValue(1));
                    // The resp-code piece is optional. With it, both the code and the index 0
                    // status are stored; without it, only the status is stored.
                    if (resPlugnpay.FirstOrDefault(p => p.Contains("resp-code=")) != null)
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseCodeOrResultCode = Utility.ToString(resPlugnpay.FirstOrDefault(a => a.Contains("resp-code=")).ToString().Split('=').GetValue(1));
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = Utility.ToString(resPlugnpay[0].Split('=').GetValue(1));
                    }
                    else
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = Utility.ToString(resPlugnpay[0].Split('=').GetValue(1));
                    }
                }
                //CyberSource
                else if (intConfigID == 6)
                {
                    // The MerchantID and TRANSACTION KEY rows, plus IP Url for the billing IP,
                    // must all exist, or FirstOrDefault().Value throws.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "cybersource").FirstOrDefault().ID;
                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();
                    string merchantID = listSiteSetting.Where(c => c.ConfigName == "MerchantID").FirstOrDefault().Value;
                    string merchantTransactionKey = listSiteSetting.Where(c => c.ConfigName == "TRANSACTION KEY").FirstOrDefault().Value;
                    RequestMessage request = new RequestMessage();
                    request.merchantID = merchantID;
                    // The customer's ID, not an order number, is sent as the merchant reference
                    // code.
                    request.merchantReferenceCode = Utility.ToString(objOrder.Customer.ID);
                    request.clientLibrary = ".NET WCF";
                    // The client version and environment are filled from the running runtime and
                    // operating system. For example, the platform name such as Win32NT is followed
                    // directly by the OS version.
                    request.clientLibraryVersion = System.Environment.Version.ToString();
                    request.clientEnvironment = Environment.OSVersion.Platform + Environment.OSVersion.Version.ToString();
                    request.ccAuthService = new CCAuthService();
                    request.ccAuthService.run = "true";
                    BillTo billTo = new BillTo();
                    billTo.firstName = objOrder.ShippingAddress.FirstName;
                    billTo.lastName = objOrder.ShippingAddress.LastName;
                    billTo.street1 = objOrder.ShippingAddress.AddressInfo;
                    billTo.city = objOrder.ShippingAddress.CityName;
                    billTo.state = objOrder.ShippingAddress.State.Name;
                    billTo.postalCode = objOrder.ShippingAddress.ZipCode;
                    billTo.country = objOrder.ShippingAddress.Country.Name;
                    billTo.email = objOrder.Customer.EmailID;
                    billTo.ipAddress = listSiteSetting.Where(d => d.ConfigName == "IP Url").FirstOrDefault().Value;
                    request.billTo = billTo;
                    RenreBex.BLL.CyberSource.Card card = new RenreBex.BLL.CyberSource.Card();
                    card.accountNumber = objOrder.Payment.PaymentCardType.CardNumber;
                    card.expirationMonth = objOrder.Payment.PaymentCardType.ExpiryMonth;
                    card.expirationYear = objOrder.Payment.PaymentCardType.ExpiryYear;
                    card.cvNumber = objOrder.Payment.PaymentCardType.CVC;
                    request.card = card;
                    var purchaseTotals = new PurchaseTotals();
                    purchaseTotals.grandTotalAmount = Utility.ToString(objOrder.Total);
                    purchaseTotals.currency = "USD";
                    request.purchaseTotals = purchaseTotals;
                    var transactionclient = new TransactionProcessorClient();
                    // The WCF client signs in with the merchant ID as user name and the
                    // transaction key as password. Both are set on the channel factory before
                    // runTransaction is called.
                    transactionclient.ChannelFactory.Credentials.UserName.UserName = request.merchantID;
                    transactionclient.ChannelFactory.Credentials.UserName.Password = merchantTransactionKey;
                    // Authorization and capture are both switched on in this one request. On
                    // ACCEPT, the capture reply's reconciliationID becomes TransactionID.
                    request.ccCaptureService = new CCCaptureService();
                    request.ccCaptureService.run = "true";
                    try
                    {
                        //Call to CyberSource
                        ReplyMessage reply = transactionclient.runTransaction(request);

                        // The card is masked from the number read just before, as in the other
                        // branches, once a reply has arrived.
                        string cardNumber = objOrder.Payment.PaymentCardType.CardNumber;
                        objOrder.Payment.PaymentCardType.CardNumber = Payment_EncryptDecrypt.AesEncryption(cardNumber.Substring((cardNumber.Length) - 4, 4));
                        objOrder.Payment.PaymentCardType.DateTime = DateTime.Now;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ReasonCode = reply.reasonCode;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.RequestID = reply.requestID;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.RequestToken = reply.requestToken;

                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = false;
                        // The decision is compared after upper-casing, so "accept" also succeeds.
                        // Only ACCEPT sets IsSuccess. Every other decision stores ProcessReply's
                        // text in both Error and ErrorMessage.
                        if (reply.decision.ToUpper() == "ACCEPT")
                        {
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = reply.ccCaptureReply.reconciliationID;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = string.Empty;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = true;
                        }
                        else
                        {
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.TransactionID = string.Empty;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = false;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = true;
                            // For decision REJECT and reason code "204", the stored text is "Your
                            // order was not approved." followed by a newline and the
                            // insufficient-funds sentence.
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = ProcessReply(reply);
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = ProcessReply(reply);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the CyberSource call is recorded on the order as an
                        // error, and the order is returned.
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = true;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.Error = ex.Message;
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = ex.Message;
                        return objOrder;
                    }
                }
                //Intuit
                else if (intConfigID == 7)
                {
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "intuit").FirstOrDefault().ID;
                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();
                    DateTime curDate = DateTime.Now;
                    string refNumber = curDate.Month.ToString() + curDate.Day.ToString() + curDate.Year.ToString() + curDate.Hour.ToString() + curDate.Minute.ToString() + curDate.Second.ToString();
                    IntuitQBMSAPI intuitAPI = new IntuitQBMSAPI();

                    string cardNumber = objOrder.Payment.PaymentCardType.CardNumber;
                    string expMonth = objOrder.Payment.PaymentCardType.ExpiryMonth;
                    string expYear = objOrder.Payment.PaymentCardType.ExpiryYear;
                    var total = objOrder.Total.ToString("0.00");
                    var cardholderName = objOrder.ShippingAddress.AddressInfo;
                    var cardPostalCode = objOrder.ShippingAddress.ZipCode;
                    var cvv = objOrder.Payment.PaymentCardType.CVC;

                    int cardholderaddressLength = cardholderName.Trim().Length;
                    if (cardholderaddressLength > 29)
                    {
                        cardholderName = cardholderName.Trim().Remove(29);
                    }

                    // The order and this gateway's settings list are passed to
                    // IntuitQBMSAPI.DoTransaction. Its return value is not read here, and the
                    // method then returns objOrder.
                    intuitAPI.DoTransaction(objOrder, listSiteSetting);
                }
                //First data
                else if (intConfigID == 8)
                {
                    // Unlike the other branches, the credentials here come from
                    // objSiteSettingGroupType, the group loaded at the top. The rows used are
                    // GatewayId, Password, KeyId, KeyHMAC and EndURL.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "firstdata").FirstOrDefault().ID;
                    // Expiry becomes MMYY. The trimmed year keeps its last two characters and a
                    // one-character month gets a leading zero, so year "2027" and month "3" give
                    // "0327". A year shorter than two characters makes Substring throw.
                    string yearPart = objOrder.Payment.PaymentCardType.ExpiryYear.ToString().Trim();
                    yearPart = yearPart.Substring(yearPart.Length - 2);
                    string monthPart = objOrder.Payment.PaymentCardType.ExpiryMonth.ToString().Trim();
                    if (monthPart.Length == 1)
                    {
                        monthPart = "0" + monthPart;
                    }
                    List<BO.SiteSettings.SiteSetting> siteSettings = objSiteSettingGroupType.SiteSettings.Where(x => x.ConfigID == intNewConfigID).ToList();
                    int flagPayment = 0;
                    StringBuilder stringBuilder = new StringBuilder();
                    string tndrNm = objOrder.Payment.PaymentCardType.Name;
                    string tndrNu = objOrder.Payment.PaymentCardType.CardNumber;
                    string expMo = objOrder.Payment.PaymentCardType.ExpiryMonth;
                    string expYr = objOrder.Payment.PaymentCardType.ExpiryYear;
                    string payAm = objOrder.Total.ToString("0.00");
                    var billAddr = objOrder.ShippingAddress.AddressInfo;
                    var zipCode = objOrder.ShippingAddress.ZipCode;
                    var CVV = objOrder.Payment.PaymentCardType.CVC;

                    if (flagPayment == 0)
                    {
                        // The order's card number is masked before the XML is written. The XML
                        // itself uses tndrNu, the number read before masking.
                        objOrder.Payment.PaymentCardType.CardNumber = RenreBex.Common.Payment_EncryptDecrypt.AesEncryption(tndrNu.Substring((tndrNu.Length) - 4, 4));
                        using (StringWriter stringWriter = new StringWriter(stringBuilder))
                        {
                            using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
                            {
                                xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
                                // The payload is one Transaction element with the gateway ID, the
                                // password, type "00", the amount with two decimals and the
                                // expiry. The amount comes from Total.ToString("0.00"), so 12.5
                                // becomes "12.50".
                                xmlTextWriter.WriteStartElement("Transaction");
                                xmlTextWriter.WriteElementString("ExactID", siteSettings.FirstOrDefault(c => c.ConfigName == "GatewayId").Value);
                                xmlTextWriter.WriteElementString("Password", siteSettings.FirstOrDefault(c => c.ConfigName == "Password").Value);
                                xmlTextWriter.WriteElementString("Transaction_Type", "00");
                                xmlTextWriter.WriteElementString("DollarAmount", payAm);
                                xmlTextWriter.WriteElementString("Expiry_Date", monthPart + yearPart);
                                xmlTextWriter.WriteElementString("CardHoldersName", tndrNm);
                                xmlTextWriter.WriteElementString("Card_Number", tndrNu);
                                xmlTextWriter.WriteEndElement();
                            }
                        }
                    }
                    else
                    {

                        using (StringWriter stringWriter = new StringWriter(stringBuilder))
                        {
                            using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
                            {
                                xmlTextWriter.Formatting = System.Xml.Formatting.Indented;

                                xmlTextWriter.WriteStartElement("Transaction");
                                xmlTextWriter.WriteElementString("ExactID", siteSettings.FirstOrDefault(c => c.ConfigName == "GatewayId").Value);
                                xmlTextWriter.WriteElementString("Password", siteSettings.FirstOrDefault(c => c.ConfigName == "Password").Value);
                                xmlTextWriter.WriteElementString("Transaction_Type", "00");
                                xmlTextWriter.WriteElementString("CardHoldersName", tndrNm);
                                xmlTextWriter.WriteElementString("DollarAmount", payAm);
                                xmlTextWriter.WriteElementString("CardType", "PayPal");
                                xmlTextWriter.WriteElementString("PayerID", "PAYPAL_PAYER_ID");
                                xmlTextWriter.WriteEndElement();
                            }
                        }
                    }
                    string requestPayLoad = stringBuilder.ToString();

                    // The digest is taken over the UTF-8 bytes of the payload, the bytes the
                    // StreamWriter below writes, so the hashed bytes and the sent bytes stay
                    // identical. The result is lowercase hex with the dashes removed.
                    byte[] bytes = Encoding.UTF8.GetBytes(requestPayLoad);

                    SHA1CryptoServiceProvider cryptoTransformSha1 = new SHA1CryptoServiceProvider();
                    string hashValue = BitConverter.ToString(cryptoTransformSha1.ComputeHash(bytes)).Replace("-", "").ToLower();

                    string KeyId = siteSettings.FirstOrDefault(c => c.ConfigName == "KeyId").Value;

                    string keyHMAC = siteSettings.FirstOrDefault(c => c.ConfigName == "KeyHMAC").Value;

                    var requestType = "POST\n";
                    string acceptType = "application/xml";
                    // The UTC timestamp keeps T and Z as literal characters. It is computed once
                    // because the same string is both signed and sent in x-gge4-date.
                    var datestr = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
                    var URI = "/transaction/v12";

                    // The text to sign is the method, accept type, content digest, timestamp and
                    // request path, separated by newlines. requestType carries its own "\n", so
                    // the result reads
                    // "POST\napplication/xml\n<digest>\n<time>\n/transaction/v12".
                    var structuredString = requestType + acceptType + "\n" + hashValue + "\n" + datestr + "\n" + URI;

                    HMACSHA1 hmacsha1 = new HMACSHA1(Encoding.UTF8.GetBytes(keyHMAC));
                    // The signature is HMAC-SHA1 keyed with the UTF-8 bytes of KeyHMAC,
                    // Base64-encoded. It is sent as "GGE4_API KeyId:signature" in the
                    // Authorization header.
                    var authStringHash = Convert.ToBase64String(hmacsha1.ComputeHash(Encoding.UTF8.GetBytes((structuredString))));
                    // The path that was signed is appended to the EndURL setting, so the requested
                    // path and the signed path are the same text.
                    var urlString = siteSettings.FirstOrDefault(c => c.ConfigName == "EndURL").Value + URI;

                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(urlString);
                    webRequest.Method = "POST";

                    //Setting Headers
                    webRequest.ContentType = acceptType;
                    webRequest.Accept = "*/*";
                    webRequest.Headers.Add("x-gge4-date", datestr);
                    // The digest header repeats hashValue, the digest that is also inside the
                    // signed text.
                    webRequest.Headers.Add("x-gge4-content-sha1", hashValue);
                    webRequest.Headers.Add("Authorization", "GGE4_API " + KeyId + ":" + authStringHash);
                    // This length is the byte count of the hashed payload.
                    webRequest.ContentLength = bytes.Length;

                    //Posting the Transaction Payload XML to the Web Server
                    using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                    {
                        streamWriter.Write(requestPayLoad);
                    }

                    try
                    {
                        //Getting the response XML
                        using (HttpWebResponse webresponse = (HttpWebResponse)webRequest.GetResponse())
                        {
                            String xmlResponse;

                            using (StreamReader streamReader = new StreamReader(webresponse.GetResponseStream()))
                            {
                                xmlResponse = streamReader.ReadToEnd();
                            }

                            //Processing the Response XML
                            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                            xmlDoc.LoadXml(xmlResponse);
                            // Only the first TransactionResult element is read. Without one, the
                            // [0] indexer returns null and ChildNodes throws. Each child's name
                            // maps to its inner text, and a repeated child name makes
                            // Dictionary.Add throw.
                            System.Xml.XmlNodeList xmlNodeList = xmlDoc.GetElementsByTagName("TransactionResult")[0].ChildNodes;

                            Dictionary<string, string> dicResponse = new Dictionary<string, string>();
                            for (int i = 0; i < xmlNodeList.Count; i++)
                            {
                                dicResponse.Add(xmlNodeList[i].Name, xmlNodeList[i].InnerText);
                            }

                            // Where(...).FirstOrDefault() on the dictionary yields a default pair
                            // with a null Value for a missing key, instead of throwing.
                            // Convert.ToBoolean turns null into false and throws FormatException
                            // on text other than true or false.
                            objOrder.Payment.PaymentCardType.Name = dicResponse.Where(x => x.Key == "CardType").FirstOrDefault().Value;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.TransationTag = dicResponse.Where(x => x.Key == "Transaction_Tag").FirstOrDefault().Value;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AuthorizationCodeOrNumber = dicResponse.Where(x => x.Key == "Authorization_Num").FirstOrDefault().Value;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = Convert.ToBoolean(dicResponse.Where(x => x.Key == "Transaction_Error").FirstOrDefault().Value);
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = Convert.ToBoolean(dicResponse.Where(x => x.Key == "Transaction_Approved").FirstOrDefault().Value);
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = dicResponse.Where(x => x.Key == "Bank_Message").FirstOrDefault().Value;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = dicResponse.Where(x => x.Key == "Bank_Resp_Code").FirstOrDefault().Value;
                            // The raw result is EXact_Message and Bank_Message joined with nothing
                            // between them.
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.RawResultOrExatMsgOrCTRLog = dicResponse.Where(x => x.Key == "EXact_Message").FirstOrDefault().Value + dicResponse.Where(x => x.Key == "Bank_Message").FirstOrDefault().Value;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResultOrRetrivalReferenceNumber = dicResponse.Where(x => x.Key == "Retrieval_Ref_No").FirstOrDefault().Value;
                            objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AmountOrAuthAmount = dicResponse.Where(x => x.Key == "DollarAmount").FirstOrDefault().Value;
                        }
                    }
                    catch (WebException exception)
                    {
                        // Only a WebException that carries a response is recorded: its body goes
                        // into RawResultOrExatMsgOrCTRLog and IsError is set. With no response
                        // nothing is written. Other exceptions, such as XML that fails to load,
                        // leave DoTransaction.
                        if (exception.Response != null)
                        {
                            using (HttpWebResponse httpWebResponse = (HttpWebResponse)exception.Response)
                            {
                                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
                                {
                                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsError = true;
                                    string error = streamReader.ReadToEnd();

                                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.RawResultOrExatMsgOrCTRLog = error;
                                }
                            }
                        }
                    }
                }
                //PayPal Express Checkout
                else if (intConfigID == 9)
                {
                    // Credentials come from the rows under the paypalexpress setting. The admin
                    // site address comes from CommonClass's general settings and is used to build
                    // the return and cancel addresses.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "paypalexpress").FirstOrDefault().ID;
                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();
                    // A fresh GUID is the invoice number, so every call sends a different INVNUM.
                    Guid invoice = Guid.NewGuid();

                    CommonClass cls = new CommonClass();
                    RenreBex.BO.SiteSetting[] currgen = cls.ConfigurationGetSiteSettings();


                    string nvpUsername = listSiteSetting.Find(c => c.ConfigName == "Username").Value;
                    string nvpPassword = listSiteSetting.Find(c => c.ConfigName == "Password").Value;
                    string nvpSignature = listSiteSetting.Find(c => c.ConfigName == "Signature").Value;
                    string PayPalURL = listSiteSetting.Find(c => c.ConfigName == "URL").Value;

                    var siteUrl = currgen.FirstOrDefault(x => x.Name == "Admin Site Url").Value;
                    // SetExpressCheckout is requested for a sale of the order total in USD.
                    // RETURNURL and CANCELURL are Order paths under the admin site URL.
                    // Credentials are appended as plain text after the fixed fields.
                    string NVP =
                    "PAYMENTREQUEST_0_PAYMENTACTION=Sale&PAYMENTREQUEST_0_CURRENCYCODE=USD&PAYMENTREQUEST_0_AMT=" + objOrder.Total +
                    "&PAYMENTREQUEST_0_DESC=CheckExpress&PAYMENTREQUEST_0_INVNUM=" + Utility.ToString(invoice) +
                    "&RETURNURL=" + siteUrl + "/Order/PayPalExpressCheckoutAuthorisedSuccess&CANCELURL=" + siteUrl + "/Order/PaypalCancel" +
                    "&VERSION=94.0&METHOD=SetExpressCheckout&USER=" + nvpUsername + "&PWD=" + nvpPassword + "&SIGNATURE=" + nvpSignature;

                    //Make the NVP Request
                    WebRequest webRequest = WebRequest.Create(PayPalURL);
                    byte[] requestData = new UTF8Encoding().GetBytes(NVP);
                    webRequest.ContentType = "application/x-www-form-urlencoded";
                    webRequest.Method = "POST";
                    // Timeout is in milliseconds, so 300000 is five minutes for getting the
                    // request stream and the response.
                    webRequest.Timeout = 300000;
                    webRequest.ContentLength = requestData.Length;
                    using (Stream requestStream = webRequest.GetRequestStream())
                    {
                        requestStream.Write(requestData, 0, requestData.Length);
                    }

                    string nvpResText;
                    // The reply is read as ASCII and split on '&' without URL-decoding. Stored
                    // values are kept exactly as received.
                    using (StreamReader streamReader = new StreamReader(webRequest.GetResponse().GetResponseStream(), Encoding.ASCII))
                    {
                        nvpResText = streamReader.ReadToEnd();
                    }

                    string[] nvpResResponse = nvpResText.Split('&');

                    Hashtable hash = new Hashtable();
                    foreach (string item in nvpResResponse)
                    {
                        string[] fieldValue = item.Split('=');
                        // As in the PayPal direct branch, each pair needs '=' and names must not
                        // repeat, or Add or the index throws.
                        hash.Add(fieldValue[0], fieldValue[1]);
                    }
                    // The Express Checkout page address comes from the row whose Name, not
                    // ConfigName, is ExpressCheckoutUrl. It is added under the key "URL", and Add
                    // throws if the reply already held a URL pair.
                    hash.Add("URL", listSiteSetting.Find(c => c.Name == "ExpressCheckoutUrl").Value);
                    // The reply's ACK and token go back on the order, with the Express Checkout
                    // page (the URL setting followed by the token) where the buyer continues.
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = Convert.ToString(hash["ACK"]);
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.RequestToken = Convert.ToString(hash["TOKEN"]);
                    // The address is the URL setting followed directly by the token. This branch
                    // sets neither IsSuccess nor IsError, and the ACK is stored without being
                    // checked.
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaypalExpressUrl = hash["URL"] + objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.RequestToken;
                }
                //Fidelity
                else if (intConfigID == 10)
                {
                    // The sourcekey, pin and sandbox rows are matched by lower-cased ConfigName.
                    // The sale runs through a USAePayAPI.USAePay object.
                    intNewConfigID = arrObjSiteSetting.Where(x => x.ConfigName.ToLower() == "fidelity").FirstOrDefault().ID;
                    var listSiteSetting = objSiteSettingForPaymentMethod.Where(x => x.ConfigID == intNewConfigID).ToList();

                    string billLastName = objOrder.ShippingAddress.LastName;
                    string billFirstName = objOrder.ShippingAddress.FirstName;
                    string billAdrress = objOrder.ShippingAddress.AddressInfo;
                    string billCity = objOrder.ShippingAddress.CityName;
                    string billState = objOrder.ShippingAddress.State.Code;
                    string billCountry = objOrder.ShippingAddress.Country.Name;
                    string billZipCode = objOrder.ShippingAddress.ZipCode;
                    string cvv = objOrder.Payment.PaymentCardType.CVC;
                    string cardNumber = objOrder.Payment.PaymentCardType.CardNumber;
                    string cardType = objOrder.Payment.PaymentCardType.Name;

                    string expYear = objOrder.Payment.PaymentCardType.ExpiryYear;
                    // Expiry becomes MMYY as in the type 8 branch, so year "2027" and month "3"
                    // give "0327".
                    expYear = expYear.Substring(expYear.Length - 2);
                    string expMonth = objOrder.Payment.PaymentCardType.ExpiryMonth;
                    if (expMonth.Length == 1)
                    {
                        expMonth = "0" + expMonth;
                    }
                    string expDate = expMonth + expYear;

                    //object Method instance
                    USAePayAPI.USAePay obj = new USAePayAPI.USAePay();

                    obj.SourceKey = listSiteSetting.Where(c => c.ConfigName.ToLower() == "sourcekey").FirstOrDefault().Value;
                    obj.Pin = listSiteSetting.Where(c => c.ConfigName.ToLower() == "pin").FirstOrDefault().Value;
                    //Object properties
                    obj.Amount = objOrder.Total;
                    obj.CardHolder = billFirstName + " " + billLastName;
                    obj.CardNumber = cardNumber;
                    obj.CardExp = expDate;
                    obj.BillingFirstName = billFirstName;
                    obj.BillingLastName = billLastName;
                    // A street longer than 39 characters is split into the first 38 characters and
                    // the remainder from index 38. A 39-character street is sent whole.
                    obj.BillingStreet = billAdrress.Length > 39 ? billAdrress.Substring(0, 38) : billAdrress;
                    obj.BillingStreet2 = billAdrress.Length > 39 ? billAdrress.Substring(38) : "";
                    obj.BillingCity = billCity;
                    obj.BillingState = billState;
                    obj.BillingCountry = billCountry;
                    obj.BillingZip = billZipCode;
                    obj.Cvv2 = cvv;
                    // The sandbox row must read "True" or "False", in any case. Other text makes
                    // Convert.ToBoolean throw FormatException before the sale starts.
                    obj.UseSandbox = Convert.ToBoolean(listSiteSetting.Where(x => x.ConfigName.ToLower() == "sandbox").FirstOrDefault().Value);

                    //Setting up sale transaction
                    obj.Sale();
                    // After Sale returns, the card is masked and the card type name written back.
                    // The library's AVS, CVV2, authorization and result fields are then copied
                    // onto PaymentDetails.
                    objOrder.Payment.PaymentCardType.CardNumber = RenreBex.Common.Payment_EncryptDecrypt.AesEncryption(cardNumber.Substring((cardNumber.Length) - 4, 4));
                    objOrder.Payment.PaymentCardType.Name = cardType;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AvsResultMessage = obj.AvsResult;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AmountOrAuthAmount = obj.AuthAmount;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AuthCode = obj.AuthCode;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.AvsResultCode = obj.AvsResultCode;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.Cvv2ResultMessage = obj.Cvv2Result;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.Cvv2ResultCode = obj.Cvv2ResultCode;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorCode = obj.ErrorCode;
                    // Only ResultCode "A" counts as success. This branch does not set IsError.
                    if (obj.ResultCode == "A")
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = true;
                    }
                    else
                    {
                        objOrder.Payment.PaymentCardType.OnlineOrderPayments.IsSuccess = false;
                    }

                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.ErrorMessage = obj.ErrorMesg;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.RawResultOrExatMsgOrCTRLog = obj.RawResult;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResultOrRetrivalReferenceNumber = obj.ResultRefNum;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseCodeOrResultCode = obj.ResultCode;
                    objOrder.Payment.PaymentCardType.OnlineOrderPayments.PaymentDetails.ResponseMsgOrResultOrBankResOrAckMsg = obj.Result;
                }
            }
            // The same order instance that came in is returned, now updated in place by whichever
            // branch ran.
            return objOrder;
        }

        /// <summary>
        /// Returns name=value with the value URL-encoded by SolrNet's HttpUtility. Any exception
        /// during encoding is replaced by one whose message names the field and value.
        /// </summary>
        private string PayJunctionEncode(string str_Name, string str_Value)
        {
            string encoded_Value = string.Empty;
            try
            {
                encoded_Value = SolrNet.Utils.HttpUtility.UrlEncode(str_Value);
            }
            catch
            {
                throw new Exception("Encoding failure: Field - " + str_Name + " Value - " + str_Value);
            }

            return str_Name + "=" + encoded_Value;
        }

        private string PayJunctionGetError(string ErrorCode)
        {
            if (ErrorCode == "FE")
            {
                return "There was a format error with your Trinity Gateway Service (API) request.";
            }
            if (ErrorCode == "AE")
            {
                return "Address verification failed because address did not match.";
            }
            if (ErrorCode == "ZE")
            {
                return "Address verification failed because zip did not match.";
            }
            if (ErrorCode == "XE")
            {
                return "Address verification failed because zip and address did not match.";
            }
            if (ErrorCode == "YE")
            {
                return "Address verification failed because zip and address did not match.";
            }
            if (ErrorCode == "OE")
            {
                return "Address verification failed because address or zip did not match.";
            }
            if (ErrorCode == "UE")
            {
                return "Address verification failed because cardholder address unavailable.";
            }
            if (ErrorCode == "RE")
            {
                return "Address verification failed because address verification system is not working.";
            }
            if (ErrorCode == "SE")
            {
                return "Address verification failed because address verification system is unavailable.";
            }
            if (ErrorCode == "EE")
            {
                return "Address verification failed because transaction is not a mail or phone order.";
            }
            if (ErrorCode == "GE")
            {
                return "Address verification failed because international support is unavailable.";
            }
            if (ErrorCode == "CE")
            {
                return "Declined because CVV2/CVC2 code did not match.";
            }
            if (ErrorCode == "NL")
            {
                return "Aborted because of a system error, please try again later.";
            }
            if (ErrorCode == "AB")
            {
                return "Aborted because of an upstream system error, please try again later.";
            }
            if (ErrorCode == "04")
            {
                return "Declined. Pick up card.";
            }
            if (ErrorCode == "07")
            {
                return "Declined. Pick up card (Special Condition).";
            }
            if (ErrorCode == "41")
            {
                return "Declined. Pick up card (Lost).";
            }
            if (ErrorCode == "43")
            {
                return "Declined. Pick up card (Stolen).";
            }
            if (ErrorCode == "13")
            {
                return "Declined because of the amount is invalid.";
            }
            if (ErrorCode == "14")
            {
                return "Declined because the card number is invalid.";
            }
            if (ErrorCode == "80")
            {
                return "Declined because of an invalid date.";
            }
            if (ErrorCode == "05")
            {
                return "Declined. Do not honor.";
            }
            if (ErrorCode == "51")
            {
                return "Declined because of insufficient funds.";
            }
            if (ErrorCode == "N4")
            {
                return "Declined because the amount exceeds issuer withdrawal limit.";
            }
            if (ErrorCode == "61")
            {
                return "Declined because the amount exceeds withdrawal limit.";
            }
            if (ErrorCode == "62")
            {
                return "Declined because of an invalid service code (restricted).";
            }
            if (ErrorCode == "65")
            {
                return "Declined because the card activity limit exceeded.";
            }
            if (ErrorCode == "93")
            {
                return "Declined because there a violation (the transaction could not be completed).";
            }
            if (ErrorCode == "06")
            {
                return "Declined because address verification failed.";
            }
            if (ErrorCode == "54")
            {
                return "Declined because the card has expired.";
            }
            if (ErrorCode == "15")
            {
                return "Declined because there is no such issuer.";
            }
            if (ErrorCode == "96")
            {
                return "Declined because of a system error.";
            }
            if (ErrorCode == "N7")
            {
                return "Declined because of a CVV2/CVC2 mismatch.";
            }
            if (ErrorCode == "N4")
            {
                return "Declined.";
            }
            if (ErrorCode == "DT")
            {
                return "Duplicate Transaction.";
            }
            return "";
        }

        /// <summary>
        /// The decision is upper-cased before the template is picked, so "reject" also selects the
        /// REJECT template. The reason-code content is then placed into the template's {0} slot.
        /// </summary>
        private static string ProcessReply(ReplyMessage reply)
        {
            string template = GetTemplate(reply.decision.ToUpper());
            string content = GetContent(reply);
            return string.Format(template, content);
        }

        /// <summary>
        /// Each template holds one {0} slot. Any decision other than ACCEPT or REJECT gets the
        /// try-again text, with the content placed before the last line. Empty content leaves just
        /// the template sentences.
        /// </summary>
        private static string GetTemplate(string decision)
        {
            if ("ACCEPT".Equals(decision))
            {
                return "The transaction succeeded." + "{0}";
            }
            else if ("REJECT".Equals(decision))
            {
                return "Your order was not approved." + "{0}";
            }
            else
            {
                return "Your order could not be completed at this time." + "{0}" + "\n" + "Please try again later.";
            }
        }

        private static string GetContent(ReplyMessage reply)
        {
            // reasonCode must be numeric text. int.Parse throws FormatException on other text and
            // ArgumentNullException on null.
            int replyRreasonCode = int.Parse(reply.reasonCode);

            switch (replyRreasonCode)
            {
                // Reason 100 reads both ccAuthReply and ccCaptureReply, so both reply parts must
                // be present for this code to format.
                case 100:
                    return "\n" + "Request ID: " + reply.requestID + 
                           "\n" + "Authorization Code: " + reply.ccAuthReply.authorizationCode + 
                           "\n" + "Capture Request Time: " + reply.ccCaptureReply.requestDateTime +
                           "\n" + "Captured Amount: " + reply.ccCaptureReply.amount;

                // For 101 and 102 the field names follow, each ending with a newline. Missing
                // fields "a" and "b" give "\nThe following required field(s) are missing: a\nb\n".
                case 101:
                    return "\n" + "The following required field(s) are missing: " +
                           EnumerateValues(reply.missingField);

                case 102:
                    return "\n" + "The following field(s) are invalid: " +
                           EnumerateValues(reply.invalidField);

                case 104:
                    return "\n" + "The merchant reference code for this authorization request matches the merchant reference" +
                           " code of another authorization request that you sent within the past 15 minutes.";

                case 110:
                    return "\n" + " Only a partial amount was approved.";

                case 150:
                    return "\n" + " General system failure.";

                case 151:
                    return "\n" + " The request was received but there was a server timeout." +
                           " This error does not include timeouts between the client and the server.";
                case 202:
                    return "\n" + " You might also receive this if the expiration date you provided" +
                           " does not match the date the issuing bank has on file.";
                case 203:
                    return "\n" + " The card was declined. No other information was provided by the issuing bank.";
                case 204:
                    return "\n" + "Insufficient funds in the account.  Please use a different card or select another form of payment.";
                case 239:
                    return "\n" + " The requested transaction amount must match the previous transaction amount.";
                case 241:
                    return "\n" + " The request ID is invalid for the follow-on request.";
                case 243:
                    return "\n" + " The transaction has already been settled or reversed.";
                case 247:
                    return "\n" + " You requested a credit for a capture that was previously voided.";
                case 341:
                    return "\n" + " You have exceeded the maximum daily refund amount allowed.";
                case 342:
                    return "\n" + " An error occurred during settlement.";
                // Codes not listed give empty content, so the message is the template sentence
                // alone.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Every element is appended with its own trailing newline. An empty array gives an empty
        /// string, and a null array throws NullReferenceException in the foreach.
        /// </summary>
        private static string EnumerateValues(string[] array)
        {
            StringBuilder stringBuilder = new StringBuilder();

            foreach (string value in array)
            {
                stringBuilder.Append(value + "\n");
            }

            return stringBuilder.ToString();
        }
    }
}
