/*
 * Collects the customer, store and order values that fill an email into one data contract. The row
 * constructor reads each property from a CDataRow column named by the matching constant, using the
 * accessor that fits the property's type: IntValue for ids, DecimalValue for money totals,
 * DateTimeValue for the order date and StringValue for the rest. Every value, including totals,
 * addresses and item lists, is taken as it stands in the row, and the class computes, formats or
 * checks nothing itself. Callers either build it from a row with these columns or set the
 * properties by hand.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// EmailModel
    /// </summary>
    [DataContract]
    public class EmailModel
    {
        #region Member variables
        /// <summary>
        /// Read from the column emailcustomerId, not customerid, so the source row must carry it
        /// under that name.
        /// </summary>
        [DataMember]
        public int CustomerID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string Email { get; set; }
        /// <summary>
        /// WebUrl is read from the column storeurl; the admin, login and account links that follow
        /// each come from a column of their own.
        /// </summary>
        [DataMember]
        public string WebUrl { get; set; }
        [DataMember]
        public string AdminUrl { get; set; }
        [DataMember]
        public string LoginUrl { get; set; }
        [DataMember]
        public string AccountUrl { get; set; }
        [DataMember]
        public string Logo { get; set; }
        [DataMember]
        public string Phone { get; set; }
        /// <summary>
        /// PasswordLink is read from customerpasswordlink as a complete string; nothing here builds
        /// or checks the link.
        /// </summary>
        [DataMember]
        public string PasswordLink { get; set; }
        [DataMember]
        public string StoreName { get; set; }
        /// <summary>
        /// StoreEmail and StoreAdminEmail come from separate columns, storeemail and
        /// storeadminmail, so the two can differ.
        /// </summary>
        [DataMember]
        public string StoreEmail { get; set; }
        [DataMember]
        public string StoreAdminEmail { get; set; }
        #region Mine for reset
        [DataMember]
        public string UserPassword { get; set; }
        #endregion
        [DataMember]
        public int OrderId { get; set; }
        /// <summary>
        /// Nullable, so it can hold no date at all; the row constructor assigns whatever
        /// DateTimeValue returns for orderdate.
        /// </summary>
        [DataMember]
        public DateTime? OrderDate { get; set; }
        /// <summary>
        /// Billing and shipping addresses arrive as single strings, not as structured address
        /// objects.
        /// </summary>
        [DataMember]
        public string OrderBillAddress { get; set; }
        [DataMember]
        public string OrderShipAddress { get; set; }
        /// <summary>
        /// Each money total is read from its own column as a decimal; none is derived from another
        /// here.
        /// </summary>
        [DataMember]
        public decimal OrderSubTotal { get; set; }
        [DataMember]
        public decimal OrderDiscout { get; set; }
        [DataMember]
        public decimal OrderTax { get; set; }
        [DataMember]
        public decimal OrderShipTotal { get; set; }
        [DataMember]
        public decimal OrderHandleTotal { get; set; }
        /// <summary>
        /// The grand total is copied from ordergrandtotal, not summed from the subtotal, discount,
        /// tax, shipping and handling values, so changing one of those leaves it unchanged.
        /// </summary>
        [DataMember]
        public decimal OrderGrandTotal { get; set; }
        /// <summary>
        /// PayShipMethod and ShippingMethod are read from separate columns, PayShipMethod and
        /// shippingmethod.
        /// </summary>
        [DataMember]
        public string PayShipMethod { get; set; }
        [DataMember]
        public string ShippingMethod { get; set; }
        /// <summary>
        /// The order items come as one string rather than a collection, so their layout is fixed
        /// before the row reaches this class.
        /// </summary>
        [DataMember]
        public string OrderItems { get; set; }
        [DataMember]
        public string OrderStatus { get; set; }
        [DataMember]
        public string OrderComments { get; set; }
        [DataMember]
        public string ShipmentNo { get; set; }
        [DataMember]
        public string ShipComments { get; set; }
        [DataMember]
        public string ROrderItems { get; set; }
        [DataMember]
        public string StoreAddress { get; set; }
        [DataMember]
        public string StoreCity { get; set; }
        [DataMember]
        public string StoreCountry { get; set; }
        [DataMember]
        public string StoreState { get; set; }
        [DataMember]
        public string StoreZip { get; set; }
        #endregion
        #region Columns
        /// <summary>
        /// Column names the row constructor reads. Several differ from their property names; for
        /// example, EMAIL maps to customeremailid and LOGO to storelogo, so renaming a property
        /// does not change the column it reads.
        /// </summary>
        public const string CUSTOMERID = "emailcustomerId";
        public const string NAME = "emailcustomername";
        public const string USERNAME = "emailusername";
        public const string EMAIL = "customeremailid";
        public const string WEBURL = "storeurl";
        public const string ADMINURL = "adminurl";
        public const string LOGINURL = "loginurl";
        public const string ACCOUNTURL = "accounturl";
        public const string LOGO = "storelogo";
        public const string PHONE = "storephone";
        public const string PASSWORDLINK = "customerpasswordlink";
        public const string STORENAME = "storename";
        public const string STOREEMAIL = "storeemail";
        public const string STOREADMINMAIL = "storeadminmail";
        #region Mine for reset
        public const string USERPASSWORD = "userpassword";
        #endregion
        /// <summary>
        /// orderid is also the key that Website's row constructor checks before it builds an Order.
        /// </summary>
        public const string ORDERID = "orderid";
        public const string ORDERDATE = "orderdate";
        public const string ORDERBILLADDRESS = "orderbilladdress";
        public const string ORDERSHIPADDRESS = "ordershipaddress";
        public const string ORDERSUBTOTAL = "ordersubtotal";
        public const string ORDERDISCOUT = "orderdiscout";
        public const string ORDERTAX = "ordertax";
        public const string ORDERSHIPTOTAL = "ordershiptotal";
        public const string ORDERHANDLETOTAL = "orderhandletotal";
        public const string ORDERGRANDTOTAL = "ordergrandtotal";
        public const string SHIPPINGMETHOD = "shippingmethod";
        public const string ORDERITEMS = "orderitems";
        public const string ORDERSTATUS = "orderstatus";
        public const string ORDERCOMMENTS = "ordercomments";
        public const string SHIPMENTNO = "shipmentno";
        public const string SHIPCOMMENTS = "shipcomments";
        public const string RORDERITEMS = "rorderitems";
        public const string STOREADDRESS = "storeaddress";
        public const string STORECITY = "storecity";
        public const string STORECOUNTRY = "storecountry";
        public const string STORESTATE = "storestate";
        public const string STOREZIP = "storezip";
        /// <summary>
        /// Unlike the other columns here, this name keeps mixed case, and it must match the row's
        /// column spelling.
        /// </summary>
        public const string PAYSHIPMETHOD = "PayShipMethod";
        #endregion
        #region Constructor
        /// <summary>
        /// Leaves every property at its default: 0 for ints and decimals, and null for strings and
        /// OrderDate.
        /// </summary>
        public EmailModel()
        { }
        /// <summary>
        /// Fills the properties listed below from one row. Each assignment stands alone, so their
        /// order can change freely.
        /// </summary>
        public EmailModel(CDataRow cdRow)
        {
            CustomerID = cdRow.IntValue(CUSTOMERID);
            Name = cdRow.StringValue(NAME);
            UserName = cdRow.StringValue(USERNAME);
            Email = cdRow.StringValue(EMAIL);
            WebUrl = cdRow.StringValue(WEBURL);
            AdminUrl = cdRow.StringValue(ADMINURL);
            LoginUrl = cdRow.StringValue(LOGINURL);
            AccountUrl = cdRow.StringValue(ACCOUNTURL);
            Logo = cdRow.StringValue(LOGO);
            Phone = cdRow.StringValue(PHONE);
            PasswordLink = cdRow.StringValue(PASSWORDLINK);
            StoreName = cdRow.StringValue(STORENAME);
            StoreEmail = cdRow.StringValue(STOREEMAIL);
            StoreAdminEmail = cdRow.StringValue(STOREADMINMAIL);
            OrderId = cdRow.IntValue(ORDERID);
            OrderDate = cdRow.DateTimeValue(ORDERDATE);
            OrderBillAddress = cdRow.StringValue(ORDERBILLADDRESS);
            OrderShipAddress = cdRow.StringValue(ORDERSHIPADDRESS);
            OrderSubTotal = cdRow.DecimalValue(ORDERSUBTOTAL);
            OrderDiscout = cdRow.DecimalValue(ORDERDISCOUT);
            OrderTax = cdRow.DecimalValue(ORDERTAX);
            OrderShipTotal = cdRow.DecimalValue(ORDERSHIPTOTAL);
            OrderHandleTotal = cdRow.DecimalValue(ORDERHANDLETOTAL);
            OrderGrandTotal = cdRow.DecimalValue(ORDERGRANDTOTAL);
            PayShipMethod = cdRow.StringValue(PAYSHIPMETHOD);
            ShippingMethod = cdRow.StringValue(SHIPPINGMETHOD);
            OrderItems = cdRow.StringValue(ORDERITEMS);
            OrderStatus = cdRow.StringValue(ORDERSTATUS);
            OrderComments = cdRow.StringValue(ORDERCOMMENTS);
            ShipmentNo = cdRow.StringValue(SHIPMENTNO);
            ShipComments = cdRow.StringValue(SHIPCOMMENTS);
            ROrderItems = cdRow.StringValue(RORDERITEMS);
            StoreAddress = cdRow.StringValue(STOREADDRESS);
            StoreCity = cdRow.StringValue(STORECITY);
            StoreCountry = cdRow.StringValue(STORECOUNTRY);
            StoreState = cdRow.StringValue(STORESTATE);
            StoreZip = cdRow.StringValue(STOREZIP);
        }
        #endregion
    }
}
