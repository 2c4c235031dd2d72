/*
 * Data-contract wish list entry for a shopper, built by hand or from a CDataRow whose column names
 * are the public constants. The row constructor copies the wish list columns and, when the row
 * also has a productID column, builds the embedded product from the same row, so one joined row
 * yields both. ProductID and Products stay at their defaults (0 and null) after that constructor.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class WishList
    {
        /// <summary>
        /// Because the same row is also passed to new Product, a wish list column and a product
        /// column sharing a name would be read from one value; most names here carry a w prefix.
        /// </summary>
        public const string WISHLISTID = "wishlistid";
        public const string WISHLISTNAME = "wishlistname";
        public const string SHOPPERID = "wshopperid";
        public const string PRICE = "wprice";
        public const string QTY = "wqty";
        public const string UOMID = "wuomid";
        public const string ISACTIVE = "wisactive";
        public const string CREATEDBY = "wcreatedby";
        public const string CREATEDON = "wcreatedon";
        public const string MODIFIEDBY = "wmodifiedby";
        public const string MODIFIEDON = "wmodifiedon";
        /// <summary>
        /// The only constant with a shop prefix and mixed case.
        /// </summary>
        public const string MODIFIEDUSERGROUP = "shopmodifiedUserGroup";

        public WishList()
        {

        }


        /// <summary>
        /// Reads price and quantity as decimals and the ids as ints; dates go through DateTimeValue
        /// into nullable properties.
        /// </summary>
        public WishList(CDataRow cdRow)
        {
            ID = cdRow.IntValue(WISHLISTID);
            Name = cdRow.StringValue(WISHLISTNAME);
            ShopperID = cdRow.IntValue(SHOPPERID);
            Price = cdRow.DecimalValue(PRICE);
            Qty = cdRow.DecimalValue(QTY);
            UomID = cdRow.IntValue(UOMID);
            IsActive = cdRow.BoolValue(ISACTIVE);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            // Only a row that includes productID gets a product; otherwise product stays null.
            if (cdRow.Contains("productID"))
            {
                this.product = new Product(cdRow);
            }
            ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);

        }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int ShopperID { get; set; }

        [DataMember]
        public int ProductID { get; set; }

        [DataMember]
        public decimal Price { get; set; }

        [DataMember]
        public decimal Qty { get; set; }

        [DataMember]
        public int UomID { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// Separate from product; neither constructor fills this array, so it is null until set.
        /// </summary>
        [DataMember]
        public Product[] Products { get; set; }

        [DataMember]
        public Product product { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }
    }
}
