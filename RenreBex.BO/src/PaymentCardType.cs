/*
 * Describes a payment card type that can carry the online payment made with it. The parameterless
 * constructor always attaches an empty OnlineOrderPayment, which in turn holds empty details. The
 * row constructor reads three columns and attaches an OnlineOrderPayment, built from the same row,
 * only when the row has "typeid". CVC, ExpiryMonth, ExpiryYear and DateTime are never read from a
 * row.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContractAttribute]
    public class PaymentCardType
    {
        public const string PAYMENTCARDTYPEID = "paymentcardid";
        public const string PAYMENTCARDNAME = "paymentcardname";
        public const string PAYMENTCARDNUMBER = "paymentcardnumber";


        public PaymentCardType()
        {
            OnlineOrderPayments = new OnlineOrderPayment();
        }
        public PaymentCardType(CDataRow cdrow)
        {
            ID = cdrow.IntValue(PAYMENTCARDTYPEID);
            Name = cdrow.StringValue(PAYMENTCARDNAME);
            CardNumber = cdrow.StringValue(PAYMENTCARDNUMBER);
            // "typeid" is the key OnlineOrderPayment reads TypeID from, so it marks a row that
            // carries payment columns. Without it OnlineOrderPayments stays null.
            if (cdrow.Contains("typeid"))
            {
                OnlineOrderPayments = new OnlineOrderPayment(cdrow);
            }
        }
        [DataMemberAttribute]
        public int ID { get; set; }

        [DataMemberAttribute]
        public string Name { get; set; }
        [DataMemberAttribute]
        public string CardNumber { get; set; }
        /// <summary>
        /// Set only by callers. No column key exists for it.
        /// </summary>
        [DataMemberAttribute]
        public string CVC { get; set; }
        [DataMemberAttribute]
        public string ExpiryMonth { get; set; }
        [DataMemberAttribute]
        public string ExpiryYear { get; set; }
        [DataMemberAttribute]
        public DateTime? DateTime { get; set; }
        [DataMemberAttribute]
        public OnlineOrderPayment OnlineOrderPayments { get; set; }
    }
}
