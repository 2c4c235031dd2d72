/*
 * Holds one product's stock and ordering settings at a storefront for data-contract serialization.
 * These cover the stock management, back order, sellable, stockable, pickup, discontinued and
 * hazmat flags, the CP and NP flags with their messages, out-of-stock display, and cart quantity
 * limits. The row constructor reads them from a CDataRow by the constants below, and StoreFront
 * creates this object from its own row.
 */
using System.Runtime.Serialization;


namespace RenreBex.BO
{
    [DataContract]
    public class StoreProductInventory
    {

        #region Constructors
        public StoreProductInventory()
        { }

        /// <summary>
        /// Flags are read with BoolValue and messages with StringValue; the three quantity values
        /// are also read with StringValue and stay strings.
        /// </summary>
        public StoreProductInventory(CDataRow cdrow)
        {
            // StoreFrontID takes the storefrontinventoryID column, the same column StoreFront
            // checks before creating this object.
            this.StoreFrontID = cdrow.IntValue(STOREFRONTINVENTORYID);
            this.ProductID = cdrow.IntValue(PRODUCTID);
            this.IsManageStock = cdrow.BoolValue(ISMANAGESTOCK);
            this.IsBackOrder = cdrow.BoolValue(ISBACKORDER);
            this.IsSellable = cdrow.BoolValue(ISSELLABLE);
            this.IsStockable = cdrow.BoolValue(ISSTOCKABLE);
            this.IsCP = cdrow.BoolValue(ISCP);
            this.CpMessage= cdrow.StringValue(CPMESSAGE);
            this.IsNP = cdrow.BoolValue(ISNP);
            this.NpMessage = cdrow.StringValue(NPMESSAGE);
            this.IsPickUp = cdrow.BoolValue(ISPICKUP);
            this.IsDiscontinued= cdrow.BoolValue(ISDISCONTINUED);
            this.IsHazmat = cdrow.BoolValue(ISHAZMAT);
            this.OutOfStockMessage = cdrow.StringValue(OUTOFSTOCKMESSAGE);
            // The flag's column is DisplayOutofStock, without an Is prefix.
            this.IsDisplayOutofStock = cdrow.BoolValue(ISDISPLAYOUTOFSTOCK);
            this.MaxQtyCart = cdrow.StringValue(MAXQTYCART);
            this.MinQtyCart = cdrow.StringValue(MINQTYCART);
            this.ItemQtyOutofStock = cdrow.StringValue(ITEMQTYOUTOFSTOCK);
        }
        #endregion Constructors

        #region Fields
        /// <summary>
        /// Column names mix cases (productID, IsSellable, maxQtyCart); each lookup uses the string
        /// exactly as written here.
        /// </summary>
        public const string STOREFRONTINVENTORYID = "storefrontinventoryID";
        public const string PRODUCTID = "productID";
        public const string ISMANAGESTOCK = "isManageStock";
        public const string ISBACKORDER = "isBackOrder";
        public const string ISSELLABLE = "IsSellable";
        public const string ISSTOCKABLE = "IsStockable";
        public const string ISNP = "IsNP";
        public const string NPMESSAGE = "NpMessage";
        public const string ISCP = "IsCP";
        public const string CPMESSAGE = "CpMessage";
        public const string ISPICKUP = "IsPickUp";
        public const string ISDISCONTINUED = "IsDiscontinued";
        public const string ISHAZMAT = "IsHazmat";
        public const string MAXQTYCART = "maxQtyCart";
        public const string MINQTYCART = "minQtyCart";
        public const string ITEMQTYOUTOFSTOCK = "itemQtyOutofStock";
        public const string OUTOFSTOCKMESSAGE = "OutofStockMessage";
        public const string ISDISPLAYOUTOFSTOCK = "DisplayOutofStock";
        
        #endregion Fields

        #region Properties

        [DataMember]
        public int StoreFrontID { get; set; }

        [DataMember]
        public int ProductID { get; set; }

        [DataMember]
        public bool IsManageStock { get; set; }

        [DataMember]
        public bool IsBackOrder { get; set; }

        [DataMember]
        public bool IsSellable { get; set; }

        [DataMember]
        public bool IsStockable { get; set; }

        [DataMember]
        public bool IsNP { get; set; }

        [DataMember]
        public string NpMessage { get; set; }

        [DataMember]
        public bool IsCP { get; set; }

        [DataMember]
        public string CpMessage { get; set; }

        [DataMember]
        public bool IsPickUp { get; set; }

        [DataMember]
        public bool IsDiscontinued { get; set; }

        [DataMember]
        public bool IsHazmat { get; set; }

        /// <summary>
        /// A string, as the row constructor reads it, so it needs parsing before any numeric use.
        /// </summary>
        [DataMember]
        public string ItemQtyOutofStock { get; set; }

        [DataMember]
        public string MaxQtyCart { get; set; }

        [DataMember]
        public string MinQtyCart { get; set; }

        [DataMember]
        public string OutOfStockMessage { get; set; }

        [DataMember]
        public bool IsDisplayOutofStock { get; set; }

        /// <summary>
        /// Quantity and IsMultiples have no column constant, so the row constructor leaves them at
        /// 0 and false.
        /// </summary>
        [DataMember]
        public int Quantity { get; set; }
        [DataMember]
        public bool IsMultiples { get; set; }
        #endregion Properties
    }
}
