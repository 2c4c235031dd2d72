/*
 * Turns the XML reply to a card authorization request into a read-only object. The internal
 * constructor finds the first CustomerCreditCardAuthRs element in the document. It takes the
 * result code and message from that element's attributes and copies the text of known direct child
 * elements into string fields. The properties only return those fields, so nothing changes after
 * construction.
 */
using System;
using System.Linq;
using System.Net;
using System.Xml;

namespace RenreBex.BLL.OrderHelper
{
    public class AuthResponse
    {
        /// <summary>
        /// Each string field stays null when the reply has no child element of that name.
        /// </summary>
        private string myCreditCardTransID;
        private string myAuthorizationCode;
        private string myAVSStreet;
        private string myAVSZip;
        private string myCardSecurityCodeMatch;
        private string myClientTransID;

        /// <summary>
        /// Stays 0 when the response element has no statusCode attribute, so a missing code cannot
        /// be told apart from a code of 0.
        /// </summary>
        private int myResultCode;
        private string myResultMessage;

        /// <summary>
        /// Construct an AuthResponse object
        /// </summary>
        /// <param name="doc">The entire auth response</param>
        internal AuthResponse(XmlDocument doc)
        {
            // GetElementsByTagName searches the whole document in document order. Only the first
            // match is read, and an empty list throws before any field is set.
            XmlNodeList chargeResponse = doc.GetElementsByTagName("CustomerCreditCardAuthRs");
            if (chargeResponse.Count < 1)
                throw new Exception("AuthResponse: No CustomerCreditCardAuthRs found!");

            XmlAttributeCollection attribs = chargeResponse.Item(0).Attributes;
            for (int i = 0; i < attribs.Count; i++)
            {
                XmlAttribute attrib = (XmlAttribute)attribs.Item(i);
                // Names are compared exactly and case-sensitively. Int32.Parse throws
                // FormatException on a non-integer statusCode, which aborts construction.
                if (attrib.Name == "statusCode")
                    myResultCode = Int32.Parse(attrib.Value);
                else if (attrib.Name == "statusMessage")
                    myResultMessage = attrib.Value;
            }
            // Only direct children are visited, so nested elements are ignored. If a name repeats,
            // the later sibling overwrites the earlier value.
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
                    case "CardSecurityCodeMatch":
                        myCardSecurityCodeMatch = t.InnerText;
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
        /// Unique ID for the transaction
        /// </summary>
        public string CreditCardTransID
        {
            get
            {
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
                return myAuthorizationCode;
            }
        }
    
        /// <summary>
        /// Returns the AVSStreet text exactly as received, with no parsing or validation.
        /// </summary>
        public string AVSStreet
        {
            get
            {
                return myAVSStreet;
            }
        }


        public string AVSZip
        {
            get
            {
                return myAVSZip;
            }
        }


        public string CardSecurityCodeMatch
        {
            get
            {
                return myCardSecurityCodeMatch;
            }
        }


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
