/*
 * Holds an online order payment and its gateway reply, read from one CDataRow. OnlineOrderPayment
 * copies its own columns and then builds nested objects from the same row: an
 * OnlineOrderPaymentDetails only when the row has the "amountorauthamount" column, and a
 * PaymentType only when it has "paymentTypeID". The two constructors leave PaymentDetails in
 * different states. The parameterless one always creates an empty details object, while the row
 * one leaves it null if that column is missing. Error and PaypalExpressUrl are not read from any
 * row and must be set by callers.
 */
using RenreBex.Common;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace RenreBex.BO
{
    [DataContractAttribute]
    public class OnlineOrderPayment
    {
        /// <summary>
        /// Column keys for the row constructor. The string value, not the constant's name, is what
        /// is passed to CDataRow.
        /// </summary>
        public const string TRANSCATIONID = "transactionid";
		public const string ERRORCODE = "errorcode";
		public const string ERRORMESSAGE = "errormessage";
		public const string ISERROR = "iserror";
		public const string ISSUCCESS = "issuccess";
		public const string CARDNUMBER = "cardnumber";
		public const string CARDTYPE = "cardtype";
        public const string PONUMBER = "ponumber";
        public const string TIMESTAMP = "timestamp";
        public const string TYPEID = "typeid";
        public const string PAYMENTTYPE = "paymenttype";
        public const string AMOUNT = "amount";
        public const string STATUS = "statusname";
        public const string TRANSACTIONDATE = "transactiondate";
        public const string ORDERID = "orderid";
        public const string EMAILID = "emailid";
        public const string CUSTOMERORDERID = "customerorderid";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";


        /// <summary>
        /// Creates an empty details object so a payment built by hand can have detail fields set at
        /// once. PaymentType stays null.
        /// </summary>
        public OnlineOrderPayment()
        {
            PaymentDetails = new OnlineOrderPaymentDetails();
        }
        /// <summary>
        /// Reads one joined row. Nested objects are created from the very same row, so their
        /// columns must sit beside the payment's own columns.
        /// </summary>
        public OnlineOrderPayment(CDataRow cdrow)
        {
            TypeID = cdrow.IntValue(TYPEID);
            TransactionID = cdrow.StringValue(TRANSCATIONID);
            ErrorCode = cdrow.StringValue(ERRORCODE);
            ErrorMessage = cdrow.StringValue(ERRORMESSAGE);
            IsError = cdrow.BoolValue(ISERROR);
            IsSuccess = cdrow.BoolValue(ISSUCCESS);
            CardNumber = cdrow.StringValue(CARDNUMBER);
            TimeStamp = cdrow.StringValue(TIMESTAMP);
            ponumber = cdrow.StringValue(PONUMBER);
            CardType = cdrow.StringValue(CARDTYPE);
            // This literal equals OnlineOrderPaymentDetails.AMOUNTORAUTHAMOUNT and works as the
            // marker that detail columns are present. Without it PaymentDetails stays null, not
            // empty.
            if (cdrow.Contains("amountorauthamount"))
            {
                PaymentDetails = new OnlineOrderPaymentDetails(cdrow);
            }
            // PaymentType is built from the same row only when "paymentTypeID" is a column.
            // Otherwise it stays null in both constructors.
            if (cdrow.Contains("paymentTypeID"))
            {
                PaymentType = new PaymentType(cdrow);
            }
            // A plain string from the "paymenttype" column, separate from the PaymentType object
            // above. Either one can be set without the other.
            Payment_Type = cdrow.StringValue(PAYMENTTYPE);
            Amount = cdrow.StringValue(AMOUNT);
            StatusName = cdrow.StringValue(STATUS);
            TransactionDate = cdrow.DateTimeValue(TRANSACTIONDATE);
            OrderId = cdrow.IntValue(ORDERID);
            EmailId = cdrow.StringValue(EMAILID);
            CustomerOrderId = cdrow.IntValue(CUSTOMERORDERID);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
        }

        

        
        /// <summary>
        /// Filled from "typeid". PaymentCardType checks for this same key to decide whether to
        /// build a nested OnlineOrderPayment.
        /// </summary>
        [DataMemberAttribute]
        public int TypeID { get; set; }
        [DataMemberAttribute]
        public string TransactionID { get; set; }

        [DataMemberAttribute]
        public string ErrorCode { get; set; }
        [DataMemberAttribute]
        public string ErrorMessage { get; set; }

        [DataMemberAttribute]
        public bool IsError { get; set; }

        [DataMemberAttribute]
        public bool IsSuccess { get; set; }

        [DataMemberAttribute]
        public string CardNumber { get; set; }

        [DataMemberAttribute]
        public string CardType { get; set; }

        [DataMemberAttribute]
        public string TimeStamp { get; set; }
        /// <summary>
        /// Not set by either constructor.
        /// </summary>
        [DataMemberAttribute]
        public string Error { get; set; }
        /// <summary>
        /// The PayPal Express Checkout page with the token of its reply, where the buyer
        /// continues; not read from the row.
        /// </summary>
        [DataMemberAttribute]
        public string PaypalExpressUrl { get; set; }

        /// <summary>
        /// Null after the row constructor when the row lacks "amountorauthamount". After the
        /// parameterless constructor it is an empty instance.
        /// </summary>
        [DataMemberAttribute]
        public OnlineOrderPaymentDetails PaymentDetails { get; set; }

        [DataMemberAttribute]
        public PaymentType PaymentType { get; set; }

        [DataMemberAttribute]
        public string ponumber { get; set; }

        /// <summary>
        /// Kept as the raw string from the "amount" column, with no numeric parsing.
        /// </summary>
        [DataMemberAttribute]
        public string Amount { get; set; }
        [DataMemberAttribute]
        public string Payment_Type { get; set; }
       [DataMemberAttribute]
        public string StatusName { get; set; }
        /// <summary>
        /// Nullable, so a payment row can carry no transaction date.
        /// </summary>
        [DataMemberAttribute]
        public DateTime? TransactionDate { get; set; }

        [DataMemberAttribute]
        public int OrderId { get; set; }
        [DataMemberAttribute]
        public string EmailId { get; set; }
        [DataMemberAttribute]
        public int CustomerOrderId { get; set; }

        [DataMemberAttribute]
        public int ModifiedUserGroup { get; set; }
    }
    /// <summary>
    /// Gateway reply fields for one payment. Each property name joins several alternative meanings
    /// that share one column.
    /// </summary>
    [DataContractAttribute]
    public class OnlineOrderPaymentDetails
    {
        public const string AMOUNTORAUTHAMOUNT = "amountorauthamount";
        public const string APPROVALCODE = "approvalcode";
        public const string AUTHCODE = "authcode";
        public const string AUTHORIZATIONCODEORNUMBER = "authorizationcodeornumber";
        public const string AVSRESULTCODE = "avsresultcode";
        public const string AVSRESULTMESSAGE = "avsresultmessage";
        public const string CLIENTTRANSID = "clienttransid";
        public const string CORRELATIONID = "correlationid";
        public const string CVV2RESULTCODE = "cvv2resultcode";
        public const string CVV2RESULTMESSAGE = "cvv2resultmessage";
        public const string RAWRESULTOREXATMSGORCTRLOG = "rawresultorexatmsgorctrlog";
        public const string REASONCODE = "reasoncode";
        public const string REQUESTID = "requestid";
        public const string REQUESTTOKEN = "requesttoken";
        public const string RESPONSECODEORRESULTCODE = "responsecodeorresultcode";
        public const string RESULTORRETRIVALREFERENCENUMBER = "resultorretrievalreferencenumber";
        public const string TRANSATIONTAG = "transactiontag";
        public const string RESPONSEMSGORRESULTORBANKRESORACKMSG = "responsemsgorresultorbankresorackmsg";

        /// <summary>
        /// Leaves every property null. OnlineOrderPayment's parameterless constructor uses this.
        /// </summary>
        public OnlineOrderPaymentDetails()
        {

        }
        /// <summary>
        /// Reads every listed column as a string from the same row the parent payment was built
        /// from. No column is parsed or checked.
        /// </summary>
        public OnlineOrderPaymentDetails(CDataRow cdrow)
        {
            AmountOrAuthAmount = cdrow.StringValue(AMOUNTORAUTHAMOUNT);
            ApprovalCode = cdrow.StringValue(APPROVALCODE);
            AuthCode = cdrow.StringValue(AUTHCODE);
            AuthorizationCodeOrNumber = cdrow.StringValue(AUTHORIZATIONCODEORNUMBER);
            AvsResultCode = cdrow.StringValue(AVSRESULTCODE);
            AvsResultMessage = cdrow.StringValue(AVSRESULTMESSAGE);
            ClientTransID = cdrow.StringValue(CLIENTTRANSID);
            CorrelationID = cdrow.StringValue(CORRELATIONID);
            Cvv2ResultCode = cdrow.StringValue(CVV2RESULTCODE);
            Cvv2ResultMessage = cdrow.StringValue(CVV2RESULTMESSAGE);
            RawResultOrExatMsgOrCTRLog = cdrow.StringValue(RAWRESULTOREXATMSGORCTRLOG);
            ReasonCode = cdrow.StringValue(REASONCODE);
            RequestID = cdrow.StringValue(REQUESTID);
            RequestToken = cdrow.StringValue(REQUESTTOKEN);
            ResponseCodeOrResultCode = cdrow.StringValue(RESPONSECODEORRESULTCODE);
            ResultOrRetrivalReferenceNumber = cdrow.StringValue(RESULTORRETRIVALREFERENCENUMBER);
            TransationTag = cdrow.StringValue(TRANSATIONTAG);
            ResponseMsgOrResultOrBankResOrAckMsg = cdrow.StringValue(RESPONSEMSGORRESULTORBANKRESORACKMSG);
        }
        [DataMemberAttribute]
        public string AmountOrAuthAmount { get; set; }
        [DataMemberAttribute]
        public string ApprovalCode { get; set; }
        [DataMemberAttribute]
        public string AuthCode { get; set; }
        [DataMemberAttribute]
        public string AuthorizationCodeOrNumber { get; set; }
        [DataMemberAttribute]
        public string AvsResultCode { get; set; }
        [DataMemberAttribute]
        public string AvsResultMessage { get; set; }
        [DataMemberAttribute]
        public string ClientTransID { get; set; }
        [DataMemberAttribute]
        public string CorrelationID { get; set; }
        [DataMemberAttribute]
        public string Cvv2ResultCode { get; set; }
        [DataMemberAttribute]
        public string Cvv2ResultMessage { get; set; }
        [DataMemberAttribute]
        public string RawResultOrExatMsgOrCTRLog { get; set; }
        [DataMemberAttribute]
        public string ReasonCode { get; set; }
        [DataMemberAttribute]
        public string RequestID { get; set; }
        [DataMemberAttribute]
        public string RequestToken { get; set; }
        [DataMemberAttribute]
        public string ResponseCodeOrResultCode { get; set; }
        [DataMemberAttribute]
        public string ResultOrRetrivalReferenceNumber { get; set; }
        [DataMemberAttribute]
        public string ResponseMsgOrResultOrBankResOrAckMsg { get; set; }
        [DataMemberAttribute]
        public string TransationTag { get; set; }

        /// <summary>
        /// No key constant exists for this property, and the row constructor does not set it. Only
        /// the parent OnlineOrderPayment reads a "timestamp" column.
        /// </summary>
        [DataMemberAttribute]
        public string TimeStamp { get; set; }
    }
}
