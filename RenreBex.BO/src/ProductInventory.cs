/*
 * Carries the stock settings of one product: stock tracking, back-ordering, cart quantity limits
 * and on-hand quantity, read from a CDataRow by the constant column keys. Product builds one from
 * its own row when inventoryID is present. Because ProductID uses the same productID key as
 * Product.ID, the two match in that case.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class ProductInventory
    {
        public ProductInventory()
        { }

        #region Do not modifier Attribute Names As they are used in Stored procedures also...
        public const string INVENTRYID = "inventoryID";
        public const string PRODUCTID = "productID";
        public const string ISMANAGESTOCK = "isManageStock";
        public const string ISBACKORDER = "isBackOrder";
        public const string MAXQTYCART = "maxQtyCart";
        public const string ITEMQTYOUTOFSTOCK = "itemQtyOutofStock";
        public const string QTY = "quantity";
        public const string ISMULTIPLES = "invIsMultiples";
        public const string MINQTYCART = "minQtyCart";
        #endregion

        public ProductInventory(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(INVENTRYID);
            this.ProductID = cdrow.IntValue(PRODUCTID);
            // IsManageStock and IsBackOrder are ints read with IntValue, while IsMultiples is a
            // bool, so the first two are compared as numbers rather than true or false.
            this.IsManageStock = cdrow.IntValue(ISMANAGESTOCK);
            this.IsBackOrder = cdrow.IntValue(ISBACKORDER);
            this.MaxQtyCart = cdrow.IntValue(MAXQTYCART);
            this.ItemQtyOutofStock = cdrow.IntValue(ITEMQTYOUTOFSTOCK);
            this.Quantity = cdrow.IntValue(QTY);
            this.IsMultiples = cdrow.BoolValue(ISMULTIPLES);
            this.MinQtyCart = cdrow.IntValue(MINQTYCART);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public int ProductID { get; set; }

        /// <summary>
        /// InventoryGroupQuantity is not read from the row and stays null unless a caller sets it.
        /// </summary>
        [DataMember]
        public InventoryGroupQuantity[] InventoryGroupQuantity { get; set; }

        [DataMember]
        public int IsManageStock { get; set; }

        [DataMember]
        public int IsBackOrder { get; set; }

        [DataMember]
        public int MaxQtyCart { get; set; }

        [DataMember]
        public int ItemQtyOutofStock { get; set; }

        [DataMember]
        public int Quantity { get; set; }

        [DataMember]
        public bool IsMultiples { get; set; }

        [DataMember]
        public int MinQtyCart { get; set; }    
    }
}
