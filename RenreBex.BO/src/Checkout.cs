/*
 * Holds one checkout's serializable data: customer, website, tax, subtotal and grand-total
 * amounts, shipping and billing addresses, payment method, status, ship type and payment. The row
 * constructor fills only Payment, and only when the row contains "paymentid"; callers set every
 * other property themselves.
 */
using RenreBex.Common;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Checkout
    {
        #region Constructor
        /// <summary>
        /// Leaves every property at its default, with Payment and both addresses null.
        /// </summary>
        public Checkout()
        {
            
        }
        public Checkout(CDataRow cdrow)
        {
            // Without a "paymentid" entry, Payment stays null, so readers must check it before
            // use.
            if (cdrow.Contains("paymentid"))
            {
                // The whole row is passed on, so Payment reads its own columns from it.
                Payment = new Payment(cdrow);
            }
        }
        #endregion

        #region Property

        [DataMember]
        public int Id { get; set; }


        [DataMember]
        public int WebsiteId { get; set; }

        [DataMember]
        public int CustomerId { get; set; }


        [DataMember]
        public decimal SumOfTax { get; set; }


        [DataMember]
        public decimal SubTotal { get; set; }

        [DataMember]
        public decimal GrandTotal { get; set; }


        [DataMember]
        public Address ShippingAddress { get; set; }

        [DataMember]
        public Address BillingAddress { get; set; }

        [DataMember]
        public int PaymentMethodId { get; set; }


        [DataMember]
        public int StatusID { get; set; }

        [DataMember]
        public int ShipTypeId { get; set; }

        [DataMember]
        public Payment Payment { get; set; }
        #endregion
    }
}
