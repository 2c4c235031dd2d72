namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;

    /// <summary>
    ///  Represent Payment Result Structure
    /// </summary>
   public class PaymentResult : IPaymentResult
    {
        /// <summary>
        /// Gets or sets the payment identifier.
        /// </summary>
       public string PaymentId
        {
            get;
            set;
        }
       /// <summary>
       /// Approved is the boolean outcome. The other fields are informational.
       /// </summary>
       public bool Approved
       {
           get;
           set;
       }


       public string PaymentSuccess
       {
           get;
           set;
       }
       public string PaymentError
       {
           get;
           set;
       }
       public string ProcessorCode
       {
           get;
           set;
       }
       public string InvoiceNumber
       {
           get;
           set;
       }
       /// <summary>
       /// Gets or sets the error text.
       /// </summary>
       public string ErrorText
       {
           get;
           set;
       }
       public string ErrorCode
       {
           get;
           set;
       }
       public string Data
       {
           get;
           set;
       }
       public string CVVResult
       {
           get;
           set;
       }
       public string Code
       {
           get;
           set;
       }

       public string AVSResult
       {
           get;
           set;
       }
       /// <summary>
       /// ApprovedAmount is text and may differ from the amount requested.
       /// </summary>
       public string ApprovedAmount
       {
           get;
           set;
       }

       public string ApprovalCode
       {
           get;
           set;
       }
       public string Text
       {
           get;
           set;
       }

       public string TransactionId
       {
           get;
           set;
       }


       public string CardType
       {
           get;
           set;
       }

       public bool IsPayPalExpress
       {
           get;
           set;
       }
       /// <summary>
       /// Set when a PayPal Express token was obtained. PaypalExpressUrl then holds the redirect
       /// address.
       /// </summary>
       public bool IsTokenCreated
       {
           get;
           set;
       }
       /// <summary>
       /// Gets or sets the paypal express URL.
       /// </summary>
       public string PaypalExpressUrl
       {
           get;
           set;
       }

       /// <summary>
       /// Gets or sets a value indicating whether this instance is payment captured.
       /// </summary>
       public bool IsPaymentCaptured
       {
           // Separate from Approved, because an approved payment may not yet be captured.
           get;
           set;
       }

       

    }
}
