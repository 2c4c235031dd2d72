/*
 * Records the result of one online payment for a website: transaction id, error details, card
 * number and type, a timestamp string and audit fields, with its detail rows and its order
 * payment.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    using System.Collections.Generic;
    
    public partial class OnlineOrderPayment
    {
        public OnlineOrderPayment()
        {
            this.OnlineOrderPaymentDetails = new HashSet<OnlineOrderPaymentDetail>();
        }
    
        public int TypeID { get; set; }
        public int WebsiteID { get; set; }
        public int PaymentID { get; set; }
        public string TransactionID { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// IsError and IsSuccess are separate nullable flags, so a row may hold any mix of true,
        /// false and null; do not infer one from the other.
        /// </summary>
        public Nullable<bool> IsError { get; set; }
        public Nullable<bool> IsSuccess { get; set; }
        public string CardNumber { get; set; }
        public string CardType { get; set; }
        public string TimeStamp { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
    
        public virtual ICollection<OnlineOrderPaymentDetail> OnlineOrderPaymentDetails { get; set; }
        public virtual OrderPayment OrderPayment { get; set; }
    }
}
