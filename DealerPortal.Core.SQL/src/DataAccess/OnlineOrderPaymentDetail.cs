/*
 * Holds the detailed response of one online payment, linked to an OnlineOrderPayment, as string
 * fields whose names join alternatives with Or, such as AmountOrAuthAmount, plus approval, AVS,
 * CVV2 and request fields and audit fields.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class OnlineOrderPaymentDetail
    {
        public int ID { get; set; }
        public int WebsiteID { get; set; }
        public int TypeId { get; set; }
        /// <summary>
        /// The amount is stored as a string, so it must be parsed before any arithmetic.
        /// </summary>
        public string AmountOrAuthAmount { get; set; }
        public string ApprovalCode { get; set; }
        public string AuthCode { get; set; }
        public string AuthorizationCodeOrNumber { get; set; }
        public string AvsResultCode { get; set; }
        public string AvsResultMessage { get; set; }
        public string ClientTransID { get; set; }
        public string CorrelationID { get; set; }
        public string Cvv2ResultCode { get; set; }
        public string Cvv2ResultMessage { get; set; }
        public string RawResultOrExatMsg { get; set; }
        public string ReasonCode { get; set; }
        public string RequestID { get; set; }
        public string RequestToken { get; set; }
        public string ResponseCodeOrResultCode { get; set; }
        public string ResponseMsgOrResultOrBankResOrAckMsg { get; set; }
        public string ResultOrRetrivalReferenceNumber { get; set; }
        public string TransationTag { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public string CTRLog { get; set; }
        public string SequenceNum { get; set; }
        /// <summary>
        /// Nullable, so null is a third state besides approved and not approved.
        /// </summary>
        public Nullable<bool> IsApproved { get; set; }
    
        public virtual OnlineOrderPayment OnlineOrderPayment { get; set; }
    }
}
