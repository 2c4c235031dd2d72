/*
 * Holds refund and return quantity data for one row, either filled by the CDataRow constructor or
 * left empty for serialization. Several keys fill properties with different names: RefundId fills
 * ID, ReturnTypeId fills TypeID, ReturnValue fills Value and RefundTypeName fills TypeName.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class RefundType
    {
        public const string REFUNDTYPEID = "ReturnTypeId";
        public const string REFUNDVALUE = "ReturnValue";
        public const string REFUNDID = "RefundId";
        public const string REFUNDTYPENAME = "RefundTypeName";

        /// <summary>
        /// Keys for the exchange order id and three return quantities; the row constructor reads
        /// all four as ints.
        /// </summary>
        public const string EXCHANGEORDERID = "ExchangeOrderId";
        public const string QTYREQUESTRETURN = "QtyRequestreturn";
        public const string QTYRECEIVEDSELLABLE = "QtyReceivedSellable";
        public const string QTYRECEIVEDDAMAGED = "QtyReceivedDamaged";



        public RefundType() { }

        public RefundType(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(REFUNDID);
            this.TypeID = cdrow.IntValue(REFUNDTYPEID);
            // Read as a decimal, so fractional amounts reach Value by this path.
            this.Value = cdrow.DecimalValue(REFUNDVALUE);
            this.TypeName = cdrow.StringValue(REFUNDTYPENAME);

            this.ExchangeOrderId = cdrow.IntValue(EXCHANGEORDERID);
            this.QtyRequestreturn = cdrow.IntValue(QTYREQUESTRETURN);
            this.QtyReceivedSellable = cdrow.IntValue(QTYRECEIVEDSELLABLE);
            this.QtyReceivedDamaged = cdrow.IntValue(QTYRECEIVEDDAMAGED);
        }

        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int TypeID { get; set; }
        [DataMember]
        public string TypeName { get; set; }
        /// <summary>
        /// Declared decimal to match the DecimalValue read in the row constructor.
        /// </summary>
        [DataMember]
        public decimal Value { get; set; }

        /// <summary>
        /// The requested, sellable and damaged quantities are held as separate ints, and no sum or
        /// comparison among them is made here.
        /// </summary>
        [DataMember]
        public int QtyRequestreturn { get; set; }
        [DataMember]
        public int QtyReceivedSellable { get; set; }
        [DataMember]
        public int QtyReceivedDamaged { get; set; }
        [DataMember]
        public int ExchangeOrderId { get; set; }




    }
}
