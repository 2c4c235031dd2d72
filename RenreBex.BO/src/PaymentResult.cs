/*
 * A serializable payment outcome with no row constructor and no column keys, so every value comes
 * from setters. Both a bool approval flag and several string status, error and amount fields are
 * carried, and nothing in this class keeps them consistent with one another.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContractAttribute]
    public class PaymentResult
    {
        /// <summary>
        /// Leaves every string null, Approved false, the ids zero and TransactionDate null.
        /// </summary>
        public PaymentResult()
        { }

        [DataMemberAttribute]
        public string PaymentId { get; set; }
        /// <summary>
        /// Nothing here ties this flag to PaymentSuccess, PaymentError or ErrorCode. Callers set
        /// each one separately.
        /// </summary>
        [DataMemberAttribute]
        public bool Approved { get; set; }
        [DataMemberAttribute]
        public string PaymentSuccess { get; set; }
        [DataMemberAttribute]
        public string PaymentError { get; set; }
        [DataMemberAttribute]
        public string ProcessorCode { get; set; }
       
        [DataMemberAttribute]
        public string InvoiceNumber { get; set; }
        [DataMemberAttribute]
        public string ErrorText { get; set; }
        [DataMemberAttribute]
        public string ErrorCode { get; set; }
        [DataMemberAttribute]
        public string Data { get; set; }
        [DataMemberAttribute]
        public string CVVResult { get; set; }
        [DataMemberAttribute]
        public string Code { get; set; }
        [DataMemberAttribute]
        public string AVSResult { get; set; }
        /// <summary>
        /// Kept as a string, so no amount arithmetic or rounding happens in this class.
        /// </summary>
        [DataMemberAttribute]
        public string ApprovedAmount { get; set; }
        [DataMemberAttribute]
        public string ApprovalCode { get; set; }
        [DataMemberAttribute]
        public string Text { get; set; }

        [DataMemberAttribute]
        public string TransactionId { get; set; }
        [DataMemberAttribute]
        public int CustomerId { get; set; }



        /// <summary>
        /// Nullable, so a result with no transaction time is representable.
        /// </summary>
        [DataMemberAttribute]
        public DateTime? TransactionDate { get; set; }
        [DataMemberAttribute]
        public int WebsiteId { get; set; }

        [DataMemberAttribute]
        public string CardType { get; set; }
    }
}
