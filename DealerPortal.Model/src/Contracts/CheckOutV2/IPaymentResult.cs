/*
 * Declares the outcome of a payment request: an approval flag, payment id and invoice number,
 * processor, error and result codes and texts, card and address check results, approved amount and
 * code, transaction id and card type. The express-payment fields record whether a token was
 * created, its url and whether the payment was captured.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IPaymentResult
    {
        string PaymentId { get; set; }

        bool Approved { get; set; }

        string PaymentSuccess { get; set; }

        string PaymentError { get; set; }

        string ProcessorCode { get; set; }

        string InvoiceNumber { get; set; }

        string ErrorText { get; set; }

        string ErrorCode { get; set; }

        string Data { get; set; }

        string CVVResult { get; set; }

        string Code { get; set; }

        string AVSResult { get; set; }

        string ApprovedAmount { get; set; }

        string ApprovalCode { get; set; }

        string Text { get; set; }

        string TransactionId { get; set; }

        string CardType { get; set; }

        bool IsPayPalExpress { get; set; }

        bool IsTokenCreated { get; set; }

        string PaypalExpressUrl { get; set; }

        bool IsPaymentCaptured { get; set; }
    }
}
