namespace DealerPortal.Model.Datastructure.CheckOut
{
    using DealerPortal.Model.Contracts.CheckOut;
    using System;

    /// <summary>
    /// The stored outcome of a single payment attempt. IsError and IsSuccess are independent flags,
    /// so both or neither may be set.
    /// </summary>
    public class OnlineOrderPayment : IOnlineOrderPayment
    {
        /// <summary>
        /// Gets or sets the Card Number.
        /// </summary>
        public string CardNumber { get; set; }
        /// <summary>
        /// Gets or sets the type of the card.
        /// </summary>
        public string CardType { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is error.
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is success.
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Gets or sets the payment identifier.
        /// </summary>
        public int PaymentId { get; set; }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        public string TransactionId { get; set; }

        /// <summary>
        /// Gets or sets the type identifier.
        /// </summary>
        public int TypeId { get; set; }
    }
}
