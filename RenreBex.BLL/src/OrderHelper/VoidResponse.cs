/*
 * Holds the parsed reply to a void request. The internal constructor finds the first
 * CustomerCreditCardTxnVoidRs element and throws if none exists. It takes the status code and
 * message from that element's attributes and keeps only the CreditCardTransID and ClientTransID
 * child texts. Other children are ignored.
 */
using System;
using System.Linq;
using System.Xml;

namespace RenreBex.BLL.OrderHelper
{
    public class VoidResponse
    {
        private string myCreditCardTransID;
        private string myClientTransID;

        /// <summary>
        /// Stays 0 when statusCode is absent, indistinguishable from an explicit 0.
        /// </summary>
        private int myResultCode;
        private string myResultMessage;

        /// <summary>
        /// Construct a VoidResponse object
        /// </summary>
        /// <param name="doc">An entire refund response</param>
        internal VoidResponse(XmlDocument doc)
        {
            // Only the first matching element in document order is read.
            XmlNodeList chargeResponse = doc.GetElementsByTagName("CustomerCreditCardTxnVoidRs");

            if (chargeResponse.Count < 1)
                throw new Exception("VoidResponse: No CustomerCreditTxnVoidRs found!");

            XmlAttributeCollection attribs = chargeResponse.Item(0).Attributes;
            for (int i = 0; i < attribs.Count; i++)
            {
                XmlAttribute attrib = (XmlAttribute)attribs.Item(i);
                // Names must match exactly and case-sensitively. A non-integer statusCode throws
                // FormatException from Int32.Parse.
                if (attrib.Name == "statusCode")
                    myResultCode = Int32.Parse(attrib.Value);
                else if (attrib.Name == "statusMessage")
                    myResultMessage = attrib.Value;
            }
            // Direct children only. A repeated CreditCardTransID or ClientTransID keeps the last
            // value, and absent ones leave the fields null.
            for (XmlNode t = chargeResponse.Item(0).FirstChild; t != null; t = t.NextSibling)
            {
                switch (t.Name)
                {
                    case "CreditCardTransID":
                        myCreditCardTransID = t.InnerText;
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
                // Null when the reply carried no CreditCardTransID element.
                return myCreditCardTransID;
            }
        }

        /// <summary>
        /// Customer-defined ID for this transaction
        /// </summary>
        public string ClientTransID
        {
            get
            {
                return myClientTransID;
            }
        }
        #endregion
    }
}
