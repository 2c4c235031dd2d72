namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;

    /// <summary>
    /// Represents the details of an online order payment
    /// </summary>
     public class OnlineOrderPaymentDetails: IOnlineOrderpaymentDetails
    {
        /// <summary>
        /// Gets or sets the amount or authentication amount.
        /// </summary>
        public string AmountOrAuthAmount { get; set; }

        /// <summary>
        /// Gets or sets the approval code.
        /// </summary>
        public string ApprovalCode { get; set; }

        /// <summary>
        /// Gets or sets the authentication code.
        /// </summary>
        public string AuthCode { get; set; }

        /// <summary>
        /// Gets or sets the authorization code or number.
        /// </summary>
        public string AuthorizationCodeOrNumber { get; set; }

        /// <summary>
        /// Gets or sets the AVS result code.
        /// </summary>
        public string AvsResultCode { get; set; }

        /// <summary>
        /// Gets or sets the AVS result message.
        /// </summary>
        public string AvsResultMessage { get; set; }

        /// <summary>
        /// Gets or sets the CCV code.
        /// </summary>
        public string Ccv2ResultCode { get; set; }

        /// <summary>
        /// Gets or sets the client transaction identifier.
        /// </summary>
        public string ClientTransactionId { get; set; }

        /// <summary>
        /// Gets or sets the correlation identifier.
        /// </summary>
        public string CorrelationId { get; set; }

        /// <summary>
        /// Gets or sets the payment identifier.
        /// </summary>
        public int PaymentId { get; set; }

        /// <summary>
        /// Gets or sets the reason code.
        /// </summary>
        public string ReasonCode { get; set; }

        /// <summary>
        /// Gets or sets the request identifier.
        /// </summary>
        public string RequestId { get; set; }

        /// <summary>
        /// Gets or sets the request token.
        /// </summary>
        public string RequestToken { get; set; }

        /// <summary>
        /// Gets or sets the response code or result code.
        /// </summary>
        public string ResponseCodeOrResultCode { get; set; }

        /// <summary>
        /// Gets or sets the response message.
        /// </summary>
        public string ResponseMessage { get; set; }

        /// <summary>
        /// Gets or sets the result reference number.
        /// </summary>
        public string Result_ReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the type identifier.
        /// </summary>
        public int TypeId { get; set; }

        /// <summary>
        /// Gets or sets the response message result bank response or acknowledgement message.
        /// </summary>
        public string ResponseMsgOrResultOrBankResOrAckMsg { get; set; }

        /// <summary>
        /// Gets or sets the raw result.
        /// </summary>
        public string Raw_Result { get; set; }

        /// <summary>
        /// Gets or sets the values returned by the CC issuing bank and indicates whether the CVV2code matches that of the issuer or not.
        /// </summary>
        public string Cvv2Result { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is approved.
        /// </summary>
        public bool IsApproved { get; set; }

        /// <summary>
        /// Gets or sets the exact message.
        /// </summary>
        public string ExatMessage { get; set; }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        public string SequenceNum { get; set; }

        /// <summary>
        /// Gets or sets the retrieval reference number.
        /// </summary>
        public string RetrivalRefNumber { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// Gets or sets the CTR log.
        /// </summary>
        public string CTRLog { get; set; }
    }
}
