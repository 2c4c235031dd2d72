/*
 * Holds one order refund type: its id, its name, and two decimal refund amounts, one for full
 * orders and one for product orders. It is filled either through setters or from a CDataRow by the
 * four key constants.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContractAttribute]
    public class OrderCancelType
    {
        public const string ORDERREFUNDTYPEID = "orderrefundtypeid";
        public const string ORDERREFUNDTYPENAME = "orderrefundtypename";
        public const string FULLORDERREFUNDS = "fullorderrefunds";
        public const string PRODUCTORDERREFUNDS = "productorderrefunds";

        public OrderCancelType()
        {

        }
        /// <summary>
        /// Reads both refund amounts with DecimalValue, so they stay exact decimals rather than
        /// floating point.
        /// </summary>
        public OrderCancelType(CDataRow cdRow)
        {
            ID = cdRow.IntValue(ORDERREFUNDTYPEID);
            Name = cdRow.StringValue(ORDERREFUNDTYPENAME);
            FullOrderRefunds = cdRow.DecimalValue(FULLORDERREFUNDS);
            ProductOrderRefunds = cdRow.DecimalValue(PRODUCTORDERREFUNDS);
        }
        [DataMemberAttribute]
        public int ID { get; set; }

        [DataMemberAttribute]
        public string Name { get; set; }
        [DataMemberAttribute]
        public decimal FullOrderRefunds { get; set; }
        /// <summary>
        /// The attribute applies to the next member declared, so the blank line below does not
        /// detach it from ProductOrderRefunds.
        /// </summary>
        [DataMemberAttribute]

        public decimal ProductOrderRefunds { get; set; }
    }
}
