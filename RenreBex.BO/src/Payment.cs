using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// The payment of an order: its type (the gateway), the card and the PO number.
    /// </summary>
    [DataContract]
    public class Payment
    {
        public const string PAYMENTID = "paymentid";
        public const string PONUMBER = "ponumber";

        public Payment()
        {
        }

        /// <summary>
        /// The type and the card are built from the same row only when it carries their key
        /// columns; otherwise they stay null.
        /// </summary>
        public Payment(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PAYMENTID);
            PONumber = cdRow.StringValue(PONUMBER);
            if (cdRow.Contains("paymentTypeID"))
            {
                Type = new PaymentType(cdRow);
            }
            if (cdRow.Contains("paymentcardid"))
            {
                PaymentCardType = new PaymentCardType(cdRow);
            }
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string PONumber { get; set; }

        /// <summary>
        /// Type.ID selects the payment gateway.
        /// </summary>
        [DataMember]
        public PaymentType Type { get; set; }

        [DataMember]
        public PaymentCardType PaymentCardType { get; set; }
    }

    /// <summary>
    /// A payment method (gateway) type.
    /// </summary>
    [DataContract]
    public class PaymentType
    {
        public const string PAYMENTTYPEID = "paymentTypeID";
        public const string PAYMENTTYPENAME = "paymentTypeName";

        public PaymentType()
        {
        }

        public PaymentType(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PAYMENTTYPEID);
            Name = cdRow.StringValue(PAYMENTTYPENAME);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
