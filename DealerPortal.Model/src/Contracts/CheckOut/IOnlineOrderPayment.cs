/*
 * Declares the record of an online payment attempt: type, payment and transaction ids, success and
 * error flags with code and message, card number and type, and a time stamp.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IOnlineOrderPayment
    {
        int TypeId { get; set; }

        int PaymentId { get; set; }

        String TransactionId { get; set; }

        String ErrorCode { get; set; }

        String ErrorMessage { get; set; }

        bool IsError { get; set; }

        bool IsSuccess { get; set; }

        String CardNumber { get; set; }

        String CardType { get; set; }

        DateTime TimeStamp { get; set; }
    }
}
