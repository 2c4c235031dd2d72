/*
 * Carries one abandoned cart line between a data row and data-contract serialization: the row
 * constructor copies each column named by the constants below into a typed property, and the empty
 * constructor lets a serializer or caller build an instance and fill it.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class AbandonedShoppingCart
    {
        /// <summary>
        /// Column keys for the row constructor, which looks each one up by name, so a renamed
        /// column must be changed here too.
        /// </summary>
        public const string ID = "id";
        public const string WEBSITEID = "websiteid";
        public const string PRICE = "price";
        public const string PRODUCTID = "productid";
        public const string CUSTOMERID = "customerid";
        public const string QUANTITY = "quantity";
        public const string ITEMNO = "itemno";
        public const string CUSTOMEREMAILID = "customeremailid";

        public AbandonedShoppingCart() { }

        public AbandonedShoppingCart(CDataRow cdrow)
        {
            Id = cdrow.IntValue(ID);
            WebsiteId = cdrow.IntValue(WEBSITEID);
            Price = cdrow.DecimalValue(PRICE);
            ProductId = cdrow.IntValue(PRODUCTID);
            CustomerId = cdrow.IntValue(CUSTOMERID);
            // The QUANTITY column fills Qty, so the property name and the column name differ.
            Qty = cdrow.IntValue(QUANTITY);
            ItemNo= cdrow.StringValue(ITEMNO);     
            CustomerEmailId = cdrow.StringValue(CUSTOMEREMAILID);
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int WebsiteId{ get; set; }
        [DataMember]
        public decimal  Price { get; set; }
        [DataMember]
        public int ProductId { get; set; }
        [DataMember]
        public int CustomerId { get; set; }
        [DataMember]
        public int Qty { get; set; }
        [DataMember]
        public string ItemNo { get; set; }
        [DataMember]
        public string CustomerEmailId { get; set; }
    }
}
