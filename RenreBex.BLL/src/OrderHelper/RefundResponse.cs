/*
 * Parses the reply to a card void-or-refund request into a read-only object. The internal
 * constructor requires a CustomerCreditCardTxnVoidOrRefundRs element and reads statusCode and
 * statusMessage from the first one. It copies the text of nine known direct children into string
 * fields, and the properties return those fields as received. The VoidOrRefundTxnType element is
 * stored behind the TxnType property.
 */
using System;
using System.Linq;
using System.Xml;

namespace RenreBex.BLL.OrderHelper
{
    public class RefundResponse
    {
        /// <summary>
        /// Unlike the charge and capture replies, no AuthorizationCode is read. Fields for absent
        /// elements stay null.
        /// </summary>
        private string myCreditCardTransID;
        private string myMerchantAccountNumber;
        private string myReconBatchID;
        private string myPaymentGroupingCode;
        private string myPaymentStatus;
        private string myTxnAuthorizationTime;
        private string myTxnAuthorizationStamp;
        private string myClientTransID;
        /// <summary>
        /// Filled from the VoidOrRefundTxnType element, not from an element named TransactionType
        /// or TxnType.
        /// </summary>
        private string myTransactionType;

        /// <summary>
        /// Remains 0 when statusCode is absent, the same value an explicit 0 gives.
        /// </summary>
        private int myResultCode;
        private string myResultMessage;

        /// <summary>
        /// Construct a RefundResponse object
        /// </summary>
        /// <param name="doc">An entire refund response</param>
        internal RefundResponse(XmlDocument doc)
        {
            // The tag is matched anywhere in the document; only the first occurrence is read.
            XmlNodeList chargeResponse = doc.GetElementsByTagName("CustomerCreditCardTxnVoidOrRefundRs");

            // Thrown before any field is set, so no partial object escapes.
            if (chargeResponse.Count < 1)
                throw new Exception("CaptureResponse: No CustomerCreditCardTxnVoidOrRefundRs found!");

            XmlAttributeCollection attribs = chargeResponse.Item(0).Attributes;
            for (int i = 0; i < attribs.Count; i++)
            {
                XmlAttribute attrib = (XmlAttribute)attribs.Item(i);
                // Name checks are case-sensitive. Int32.Parse throws FormatException on a
                // non-numeric statusCode.
                if (attrib.Name == "statusCode")
                    myResultCode = Int32.Parse(attrib.Value);
                else if (attrib.Name == "statusMessage")
                    myResultMessage = attrib.Value;
            }
            // Visits only the response element's direct children. A repeated element name
            // overwrites the earlier value, and unlisted names are ignored.
            for (XmlNode t = chargeResponse.Item(0).FirstChild; t != null; t = t.NextSibling)
            {
                switch (t.Name)
                {
                    case "CreditCardTransID":
                        myCreditCardTransID = t.InnerText;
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
                    case "TxnAuthorizationTime":
                        myTxnAuthorizationTime = t.InnerText;
                        break;
                    case "TxnAuthorizationStamp":
                        myTxnAuthorizationStamp = t.InnerText;
                        break;
                    case "ClientTransID":
                        myClientTransID = t.InnerText;
                        break;
                    // Stored as raw text; the constructor does not check which operation it names.
                    case "VoidOrRefundTxnType":
                        myTransactionType = t.InnerText;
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
                // Value parsed in the constructor; read-only afterwards.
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
                // Null when the reply had no statusMessage attribute.
                return myResultMessage;
            }
        }

        /// <summary>
        /// Unique Transaction ID
        /// </summary>
        public string CreditCardTransID
        {
            get
            {
                return myCreditCardTransID;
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
                // PaymentStatus text as sent; no interpretation is applied here.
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
                // Raw text of TxnAuthorizationTime; no date conversion is applied.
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
                // Null if the reply carried no ClientTransID element.
                return myClientTransID;
            }
        }

        /// <summary>
        /// The type of operation performed by this Response as defined in request
        /// </summary>
        public string TxnType
        {
            get
            {
                // Returns the VoidOrRefundTxnType text, or null when the reply omitted it.
                return myTransactionType;
            }
        }
        #endregion
    }
}
