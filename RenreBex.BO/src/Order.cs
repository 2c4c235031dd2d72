/*
 * Order is a serializable business object for an order. It carries the order's amounts, flags and
 * dates, its linked user, customer, status, addresses, coupon, payment and shipping method, and a
 * number of collections. The constants name the columns that the CDataRow constructor reads. That
 * constructor copies scalar columns directly. It builds a nested object only when the row holds
 * that object's key column, and each nested object reads the same row. The parameterless
 * constructor leaves every member at its default, so callers or a deserializer fill it.
 */
using RenreBex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Order
    {
        /// <summary>
        /// Column names the CDataRow constructor reads. Each value must match the row's column
        /// name, and the casing differs from one constant to the next, so copy names exactly when
        /// adding one.
        /// </summary>
        public const string ORDERID = "orderid";
        public const string ISACTIVE = "orderisactive";
        public const string CREATEDBY = "ordercreatedby";
        public const string CREATEDON = "ordercreatedon";
        public const string MODIFIEDON = "ordermodifiedon";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";
        public const string TOTAL = "total";
        public const string ISGUEST = "IsGuest";
        public const string ISDELETE = "IsDelete";
        public const string DISCOUNT = "Discount";
        public const string TAX = "Tax";
        public const string SHIPPINGCHARGE = "ShippingCharge";
        public const string HANDLINGCHARGE = "HandlingCharge";
        public const string SUBTOTAL = "SubTotal";
        public const string COMMENTS = "Comments";
        public const string ISBILLORSHIP = "IsBillOrShip";

        public const string STATUSID = "StatusId";
        public const string DUEDATE = "DueDate";
        public const string PRODUCTITEMNO = "ProItemNo";
        public const string PRODUCTID = "ProID";
        public const string NABCOFUNCTIONALITY = "LandavexFunctinality";

        /// <summary>
        /// A public field rather than a property, yet still serialized through DataMember. The row
        /// constructor never sets it, so it stays null until a caller fills it.
        /// </summary>
        [DataMember]
        public Dictionary<int, string> AppliedCoupons;

        public Order()
        {
        }

        /// <summary>
        /// Builds an order from one result row. Scalar values are always read. Nested objects are
        /// created only when their key column is present, so otherwise they stay null.
        /// </summary>
        public Order(CDataRow cdRow)
        {
            ID = cdRow.IntValue(ORDERID);
            Total = cdRow.DecimalValue(TOTAL);
            // User, like every nested type created here, is built from this same row, so the row
            // must carry the user's columns next to the order's.
            if (cdRow.Contains("userid"))
            {
                this.user = new User(cdRow);
            }

            if (cdRow.Contains("customerid"))
            {
                this.Customer = new Customer.Detail(cdRow);
            }

            // The presence check uses the literal "StatusID", not the STATUSID constant. The
            // result is a whole Status object despite the Id-style property name.
            if (cdRow.Contains("StatusID"))
            {
                this.StatusID = new Status(cdRow);
            }
            IsActive = cdRow.BoolValue(ISACTIVE);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            IsGuest = cdRow.BoolValue(ISGUEST);
            IsDelete = cdRow.BoolValue(ISDELETE);
            Discount = cdRow.DecimalValue(DISCOUNT);
            Tax = cdRow.DecimalValue(TAX);
            ShippingCharge = cdRow.DecimalValue(SHIPPINGCHARGE);
            HandlingCharge = cdRow.DecimalValue(HANDLINGCHARGE);
            SubTotal = cdRow.DecimalValue(SUBTOTAL);
            ResultId = cdRow.IntValue(RESULTID);
            DueDate = cdRow.DateTimeValue(DUEDATE);
            ProductItemNo = cdRow.StringValue(PRODUCTITEMNO);
            ProductID = cdRow.StringValue(PRODUCTID);
            Comments = cdRow.StringValue(COMMENTS);
            IsBillOrShip = cdRow.BoolValue(ISBILLORSHIP);

            // Address and ShippingAddress both test for addressid and are built from the same row
            // columns, as two separate objects.
            if (cdRow.Contains("addressid"))
            {
                this.Address = new Address(cdRow);
            }
            if (cdRow.Contains("addressid"))
            {
                this.ShippingAddress = new Address(cdRow);
            }
            // A ruleID column marks a joined promotion, which becomes ApplyCoupon. The Coupon and
            // Discounts arrays are not touched here.
            if (cdRow.Contains("ruleID"))
            {
                this.ApplyCoupon = new Promotion.Information(cdRow);
            }
            if (cdRow.Contains("paymentid"))
            {
                this.Payment = new Payment(cdRow);
            }
            if (cdRow.Contains("shippingmethodid"))
            {
                ShippingMethod = new ShippingMethod(cdRow);
            }

            IsNabcofunctinality = cdRow.BoolValue(NABCOFUNCTIONALITY);
        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Products, Product and Quote are not read from the row, so the caller attaches them after
        /// construction.
        /// </summary>
        [DataMember]
        public Product[] Products { get; set; }

        [DataMember]
        public Product Product { get; set; }

        [DataMember]
        public Customer.Detail Customer { get; set; }

        [DataMember]
        public User user { get; set; }

        [DataMember]
        public int ResultId { get; set; }

        /// <summary>
        /// A single status built from the row. The Status array below is separate and is never
        /// filled by the row constructor.
        /// </summary>
        [DataMember]
        public Status StatusID { get; set; }

        [DataMember]
        public Status[] Status { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        /// <summary>
        /// Nullable, as are ModifiedOn and DueDate. All three come from DateTimeValue in the row
        /// constructor.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public bool IsGuest { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }

        [DataMember]
        public Address Address { get; set; }

        [DataMember]
        public Address ShippingAddress { get; set; }

        [DataMember]
        public Promotion.Information[] Discounts { get; set; }

        [DataMember]
        public Promotion.Information[] Coupon { get; set; }


        [DataMember]
        public decimal Discount { get; set; }

        [DataMember]
        public decimal Tax { get; set; }

        [DataMember]
        public decimal ShippingCharge { get; set; }

        [DataMember]
        public decimal HandlingCharge { get; set; }

        [DataMember]
        public Quote Quote { get; set; }

        [DataMember]
        public decimal SubTotal { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public bool IsBillOrShip { get; set; }

        [DataMember]
        public Promotion.Information ApplyCoupon { get; set; }

        /// <summary>
        /// The lists and arrays from here down to ShipAddress are left null by the row constructor.
        /// </summary>
        [DataMember]
        public List<Promotion.Information> lstCoupon { get; set; }
        [DataMember]
        public List<State> lstState { get; set; }
        [DataMember]
        public State[] State { get; set; }

        [DataMember]
        public List<Country> lstCountry { get; set; }
        [DataMember]
        public Country[] Country { get; set; }
        [DataMember]
        public List<Promotion.Information> lstDiscounts { get; set; }

        [DataMember]
        public Address[] Addresses { get; set; }

        [DataMember]
        public Address[] ShipAddress { get; set; }

        [DataMember]
        public DateTime? DueDate { get; set; }
        [DataMember]
        public Payment Payment { get; set; }

        /// <summary>
        /// Typed as a promotion record, not a number, and not set from the row.
        /// </summary>
        [DataMember]
        public Promotion.Information ActualCount { get; set; }

        /// <summary>
        /// OrderedCustomerCount and TrackingNo are not set from the row.
        /// </summary>
        [DataMember]
        public int OrderedCustomerCount { get; set; }
        [DataMember]
        public ShippingMethod ShippingMethod { get; set; }
        [DataMember]
        public string ProductItemNo { get; set; }
        [DataMember]
        public string ProductID { get; set; }

        [DataMember]
        public bool IsNabcofunctinality { get; set; }

        [DataMember]
        public string TrackingNo { get; set; }

        /// <summary>
        /// A bool despite the Count name, and not set by the row constructor.
        /// </summary>
        [DataMember]
        public bool OrderProductTrackingCount { get; set; }

        /// <summary>
        /// The cart line a storefront shopper adds (RalviVia): who, which ERP product, at what
        /// price, unit and quantity, and whether it came from the wish list.
        /// </summary>
        [DataMember]
        public int ShopperID { get; set; }

        /// <summary>
        /// Like ShopperID, these cart-line values are not read by the row constructor and must be
        /// set by the caller.
        /// </summary>
        [DataMember]
        public string P21ReferenceProductID { get; set; }

        [DataMember]
        public decimal Price { get; set; }

        [DataMember]
        public int UomID { get; set; }

        [DataMember]
        public int Quantity { get; set; }

        [DataMember]
        public bool FromWishList { get; set; }
    }

}
