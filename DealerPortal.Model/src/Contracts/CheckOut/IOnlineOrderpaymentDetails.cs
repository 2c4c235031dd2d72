/*
 * Declares the detailed response of a payment attempt with one field per processor value, such as
 * approval and authorization codes, address and card-code check results, request and correlation
 * ids, reference numbers and the raw result. Only Amount is a decimal and IsApproved a bool; every
 * other value, including the authorized amount, is kept as text.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IOnlineOrderpaymentDetails
    {
        int TypeId { get; set; }

        int PaymentId { get; set; }

        String AmountOrAuthAmount { get; set; }

        String ApprovalCode { get; set; }

        String AuthCode { get; set; }

        String AuthorizationCodeOrNumber { get; set; }

        String AvsResultCode { get; set; }

        String AvsResultMessage { get; set; }

        String ClientTransactionId { get; set; }

        String CorrelationId { get; set; }

        String ReasonCode { get; set; }

        String RequestId { get; set; }

        String RequestToken { get; set; }

        String ResponseCodeOrResultCode { get; set; }

        String Ccv2ResultCode { get; set; }

        String ResponseMessage { get; set; }

        String ResponseMsgOrResultOrBankResOrAckMsg { get; set; }

        String Result_ReferenceNumber { get; set; }

        String Raw_Result { get; set; }

        String Cvv2Result { get; set; }

        bool IsApproved { get; set; }

        String ExatMessage { get; set; }

        String SequenceNum { get; set; }

        String RetrivalRefNumber { get; set; }

        decimal Amount { get; set; }

        String CTRLog { get; set; }
    }
}
