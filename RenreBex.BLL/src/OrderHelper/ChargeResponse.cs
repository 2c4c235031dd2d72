/*
 * Represents the parsed result of a card charge request. DoTransaction builds one from the
 * service's XML reply and reads ResultCode to decide success. On success it copies
 * CreditCardTransID, AuthorizationCode and ClientTransID onto the order; on failure it copies
 * ResultMessage. The internal constructor finds the first CustomerCreditCardChargeRs element and
 * reads its statusCode and statusMessage attributes. It stores the text of up to twelve recognised
 * direct children in string fields that the read-only properties return unchanged.
 */
using System;
using System.Linq;
using System.Net;
using System.Xml;

namespace RenreBex.BLL.OrderHelper
{
    public class ChargeResponse
    {
        /// <summary>
        /// Every string field is null unless a child element of the same name was present in the
        /// reply.
        /// </summary>
        private string myCreditCardTransID;
        private string myAuthorizationCode;
        private string myAVSStreet;
        private string myAVSZip;
        private string myCardSecurityCodeMatch;
        private string myMerchantAccountNumber;
        private string myReconBatchID;
        private string myPaymentGroupingCode;
        private string myPaymentStatus;
        private string myTxnAuthorizationTime;
        private string myTxnAuthorizationStamp;
        private string myClientTransID;

        /// <summary>
        /// DoTransaction treats a value of 0 as success. The field also stays 0 when statusCode is
        /// missing.
        /// </summary>
        private int myResultCode;
        /// <summary>
        /// Null when the statusMessage attribute is absent. On failure DoTransaction copies it into
        /// the order's error text.
        /// </summary>
        private string myResultMessage;

        /// <summary>
        /// Construct a ChargeResponse object
        /// </summary>
        /// <param name="doc">An entire charge response</param>
        internal ChargeResponse(XmlDocument doc)
        {
            // Only the first match in document order is read; any later CustomerCreditCardChargeRs
            // elements are ignored.
            XmlNodeList chargeResponse = doc.GetElementsByTagName("CustomerCreditCardChargeRs");

            // An exception here propagates out of DoTransaction before it changes any of the
            // order's payment fields.
            if (chargeResponse.Count < 1)
                throw new Exception("ChargeResponse: No CustomerCreditCardChargeRs found!");

            XmlAttributeCollection attribs = chargeResponse.Item(0).Attributes;
            for (int i = 0; i < attribs.Count; i++)
            {
                XmlAttribute attrib = (XmlAttribute)attribs.Item(i);
                // The comparison is case-sensitive. A non-integer statusCode makes Int32.Parse
                // throw FormatException.
                if (attrib.Name == "statusCode")
                    myResultCode = Int32.Parse(attrib.Value);
                else if (attrib.Name == "statusMessage")
                    myResultMessage = attrib.Value;
            }
            // Walks only the direct children of the response element. Unknown names are skipped,
            // and a repeated name keeps the last occurrence.
            for (XmlNode t = chargeResponse.Item(0).FirstChild; t != null; t = t.NextSibling)
            {
                switch (t.Name)
                {
                    case "CreditCardTransID":
                        myCreditCardTransID = t.InnerText;
                        break;
                    case "AuthorizationCode":
                        myAuthorizationCode = t.InnerText;
                        break;
                    case "AVSStreet":
                        myAVSStreet = t.InnerText;
                        break;
                    case "AVSZip":
                        myAVSZip = t.InnerText;
                        break;
                    // Stored as raw text; no mapping of match codes is done here.
                    case "CardSecurityCodeMatch":
                        myCardSecurityCodeMatch = t.InnerText;
                        break;
                    case "MerchantAccountNumber":
                        myMerchantAccountNumber = t.InnerText;
                        break;
                    case "ReconBatchID":
                        myReconBatchID = t.InnerText;
                        break;
                    case "PaymentGroupingCode":
                        myPaymentGroupingCode = t.InnerText;
                        break;
                    case "PaymentStatus":
                        myPaymentStatus = t.InnerText;
                        break;
                    // Kept as the raw string from the reply; no date parsing is attempted.
                    case "TxnAuthorizationTime":
                        myTxnAuthorizationTime = t.InnerText;
                        break;
                    case "TxnAuthorizationStamp":
                        myTxnAuthorizationStamp = t.InnerText;
                        break;
                    case "ClientTransID":
                        myClientTransID = t.InnerText;
                        break;
                }
            }
        }

        #region Properties
        /// <summary>
        /// Application-level error code indicating result of request
        /// </summary>
        public int ResultCode
        {
            get
            {
                // Exposes the parsed status code. DoTransaction converts it to a string and
                // compares it with "0".
                return myResultCode;
            }
        }

        /// <summary>
        /// Application-level error message indicating result of request
        /// </summary>
        public string ResultMessage
        {
            get
            {
                // Returns the statusMessage attribute text, or null if the reply had none.
                return myResultMessage;
            }
        }

        /// <summary>
        /// Unique ID for the transaction
        /// </summary>
        public string CreditCardTransID
        {
            get
            {
                // DoTransaction stores this as the order's TransactionID only on success.
                return myCreditCardTransID;
            }
        }

        /// <summary>
        /// Authorization code for the transaction
        /// </summary>
        public string AuthorizationCode
        {
            get
            {
                // Copied to the order's AuthorizationCodeOrNumber only when ResultCode is 0.
                return myAuthorizationCode;
            }
        }

        /// <summary>
        /// AVS test results for street property
        /// </summary>
        public string AVSStreet
        {
            get
            {
                // AVS results are exposed as received; DoTransaction does not read them.
                return myAVSStreet;
            }
        }


        /// <summary>
        /// AVS test results for zip property
        /// </summary>
        public string AVSZip
        {
            get
            {
                return myAVSZip;
            }
        }


        /// <summary>
        /// CVV2 test result for transaction
        /// </summary>
        public string CardSecurityCodeMatch
        {
            get
            {
                return myCardSecurityCodeMatch;
            }
        }

        /// <summary>
        /// Merchant batch account number
        /// </summary>
        public string MerchantAccountNumber
        {
            get
            {
                return myMerchantAccountNumber;
            }
        }

        /// <summary>
        /// Recon batch id
        /// </summary>
        public string ReconBatchID
        {
            get
            {
                return myReconBatchID;
            }
        }

        /// <summary>
        /// Payment group code
        /// </summary>
        public string PaymentGroupingCode
        {
            get
            {
                return myPaymentGroupingCode;
            }
        }

        /// <summary>
        /// Payment status
        /// </summary>
        public string PaymentStatus
        {
            get
            {
                return myPaymentStatus;
            }
        }

        /// <summary>
        /// Time the transaction was authorized
        /// </summary>
        public string TxnAuthorizationTime
        {
            get
            {
                return myTxnAuthorizationTime;
            }
        }

        /// <summary>
        /// UTC time the transaction was authorized
        /// </summary>
        public string TxnAuthorizationStamp
        {
            get
            {
                return myTxnAuthorizationStamp;
            }
        }

        /// <summary>
        /// Customer-defined ID for this transaction
        /// </summary>
        public string ClientTransID
        {
            get
            {
                // Copied to the order's payment details on success. On failure that field is
                // blanked regardless of this value.
                return myClientTransID;
            }
        }
        #endregion
    }
}
