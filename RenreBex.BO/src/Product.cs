/*
 * Holds one catalog product together with whatever related records a query joined onto it. It is
 * built either by hand through the parameterless constructor or from a single CDataRow. The row
 * constructor copies scalar columns by the names held in the constants. It then builds each nested
 * object only when that object's key column is reported present, handing the same row down so each
 * nested constructor reads its own columns from it. Array and list properties are never filled
 * here and must be set by the caller. Only members marked DataMember travel through data-contract
 * serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Product : IDisposable
    {
        #region Do not modifier Attribute Names As they are used in Stored procedures also...
        /// <summary>
        /// Each value is the exact column name the row constructor looks up, so changing a string
        /// breaks the mapping of its property even if the property name stays the same.
        /// </summary>
        public const string PRODUCTID = "productID";
        public const string CATALOGITEMNO = "CatalogItemNo";
        public const string PRODUCTTYPEID = "ProductTypeID";
        public const string P21REFERENCEPRODUCTID = "P21ReferenceProductID";
        public const string DESCRIPTION = "Description";
        public const string SHORTDESCRIPTION = "ShortDescription";
        /// <summary>
        /// KEYWORDS, IMAGE1, IMAGE2, DEFAULTPRICE, WORKFLOWID, P21REFERENCEPRODUCTID and
        /// PRODUCTCREATEDNAME are not read by the row constructor, so a Product built from a row
        /// keeps defaults for the matching properties.
        /// </summary>
        public const string KEYWORDS = "Keywords";
        public const string IMAGE1 = "Image1";
        public const string IMAGE2 = "Image2";
        public const string DEFAULTPRICE = "DefaultPrice";
        public const string WORKFLOWID = "WorkFlowID";
        public const string MODIFIEDBYID = "ModifiedByID";
        public const string CREATEDBYID = "CreatedByID";
        public const string PRODUCTCREATEDNAME = "ProductCreatedByName";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDON = "ModifiedOn";
        public const string RESULTID = "resultID";
        public const string ISALLOWED = "proIsAllowed";
        public const string PRICEATTRIBUTEID = "PriceAttributeId";
        public const string ISPERCENTAGE = "IsPercentage";
        public const string ISMARKDOWN = "IsMarkDown";
        public const string RATEVALUE = "RateValue";
        public const string ISACTIVE = "IsActive";
        public const string SORTORDER = "SortOrder";
        /// <summary>
        /// Related product ids arrive as text in RelatedProductId, separate from the RelatedProduct
        /// array, which this class never fills.
        /// </summary>
        public const string RELATEDPRODUCTID = "relatedProductId";
        public const string PRICE = "Price";
        public const string QUANTITY = "Quantity";
        public const string ORDERID = "OrderId";
        public const string ASSIGNEDTO = "AssignedTo";
        public const string ASSIGNEDON = "AssignedOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string CUSTOMPRICE = "CustomPrice";
        public const string SUBTOTAL = "SubTotal";
        public const string GRANDTOTAL = "GrandTotal";
        public const string SPECIALNOTES = "SpecialNotes";
        public const string DISCOUNT = "Discount";
        public const string TAX = "Tax";
        public const string ISORDERCREATED = "isOrderCreated";
        public const string ISSHIPPED = "isShipped";
        public const string ERPREFERENCEID = "ERPReferenceId";
        public const string ISBUNDLEDISCOUNT = "IsBundleDiscount";
        public const string ISSHOWPRODUCTPRICE = "IsShowProductPrice";
        public const string UOMNAME = "uomname";
        #endregion

        public Product() { }

        /// <summary>
        /// Every nested object receives this same flat row, so a joined result that reuses a column
        /// name feeds both objects from one column. For example, ProductAttribute also reads
        /// CreatedByID, CreatedOn, ModifiedByID and ModifiedOn, so in a joined row its audit fields
        /// equal the product's.
        /// </summary>
        public Product(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(PRODUCTID);
            this.ItemNo = cdrow.StringValue(CATALOGITEMNO);
            this.TypeID = cdrow.IntValue(PRODUCTTYPEID);
            this.ERPReferenceId = cdrow.StringValue(ERPREFERENCEID);
            this.Description = cdrow.StringValue(DESCRIPTION);
            this.ModifiedByID = cdrow.IntValue(MODIFIEDBYID);
            this.CreatedByID = cdrow.IntValue(CREATEDBYID);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            this.ResultID = cdrow.IntValue(RESULTID);
            this.IsAllowed = cdrow.BoolValue(ISALLOWED);
            // PriceAttributeId, IsPercentage, IsMarkDown and RateValue are read as plain columns
            // with no arithmetic here; RateValue is typed int while Price and the totals are
            // decimal.
            this.PriceAttributeId = cdrow.IntValue(PRICEATTRIBUTEID);
            this.IsPercentage = cdrow.BoolValue(ISPERCENTAGE);
            this.IsMarkDown = cdrow.BoolValue(ISMARKDOWN);
            this.RateValue = cdrow.IntValue(RATEVALUE);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.SortOrder = cdrow.IntValue(SORTORDER);
            this.RelatedProductId = cdrow.StringValue(RELATEDPRODUCTID);
            this.Price = cdrow.DecimalValue(PRICE);
            this.Quantity = cdrow.IntValue(QUANTITY);
            this.OrderId = cdrow.IntValue(ORDERID);
            this.IsShowProductPrice = cdrow.BoolValue(ISSHOWPRODUCTPRICE);
            // A nested object is created only when cdrow.Contains reports its key column;
            // otherwise the property stays null. For example, a row with productID and categoryId
            // but no inventoryID gives a Product whose Category is set and whose ProductInventory
            // is null, so callers must null-check every nested property.
            if (cdrow.Contains("pattributeId"))
                this.ProductAttribute = new ProductAttribute(cdrow);
            if (cdrow.Contains("categoryId"))
                this.Category = new Category(cdrow);
            if (cdrow.Contains("inventoryID"))
                this.ProductInventory = new ProductInventory(cdrow);
            if (cdrow.Contains("groupID"))
                this.Group = new Groups(cdrow);
            // ProductReviews checks the same shopperid key, so a row holding both review and
            // product columns gives each its own Shopper built from identical columns.
            if (cdrow.Contains("shopperid"))
                this.Shopper = new Shopper(cdrow);
            if (cdrow.Contains("UOMId"))
                this.UOM = new UOM(cdrow);
            // The plain OrderId int was already read from the OrderId column above; the full Order
            // object is built only when an orderid column is present.
            if (cdrow.Contains("orderid"))
                this.Order = new Order(cdrow);
            if (cdrow.Contains("gtid"))
                this.AttributeGroupType = new AttributeGroupType(cdrow);
            if (cdrow.Contains("classgroupID"))
                this.ProductClass = new ProductClass(cdrow);
            if (cdrow.Contains("discountgroupID"))
                this.ProductDiscountGroup = new DiscountGroup(cdrow);
            if (cdrow.Contains("familyID"))
                this.ProductFamily = new Family(cdrow);
            if (cdrow.Contains("StatusID"))
                this.Status = new Status(cdrow);
            // The single supplier from the row goes to Suplier; the Supplier array and lstSupplier
            // list are left for callers.
            if (cdrow.Contains("supplierid"))
                this.Suplier = new Supplier(cdrow);
            // Only one Location can come from a row and it lands in LocationQuantity;
            // LocationQuatities and lstLocationQuantities stay null.
            if (cdrow.Contains("LocationID"))
                this.LocationQuantity = new Location(cdrow);
            // The ShippingMethod built from the row is stored in ShippingTrackingNumber.
            if (cdrow.Contains("shippingmethodid"))
                this.ShippingTrackingNumber = new ShippingMethod(cdrow);
            this.AssignedOn = cdrow.DateTimeValue(ASSIGNEDON);
            this.AssignedTo = cdrow.IntValue(ASSIGNEDTO);
            // ModifiedBy and ModifiedUserGroup come from their own columns, apart from
            // ModifiedByID, so one product can carry both values.
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            // CustomPrice, SubTotal, GrandTotal, Discount and Tax are copied as read; no total is
            // computed from Price and Quantity in this class.
            this.CustomPrice = cdrow.DecimalValue(CUSTOMPRICE);
            this.SubTotal = cdrow.DecimalValue(SUBTOTAL);
            this.GrandTotal = cdrow.DecimalValue(GRANDTOTAL);
            this.SpecialNotes = cdrow.StringValue(SPECIALNOTES);
            this.Discount = cdrow.DecimalValue(DISCOUNT);
            this.Tax = cdrow.DecimalValue(TAX);
            this.IsBundleDiscount = cdrow.BoolValue(ISBUNDLEDISCOUNT);
            this.IsOrderCreated = cdrow.BoolValue(ISORDERCREATED);
            this.IsShipped = cdrow.BoolValue(ISSHIPPED);
            this.UOMName = cdrow.StringValue(UOMNAME);
            this.ShortDescription = cdrow.StringValue(SHORTDESCRIPTION);
            // Assembly is read last and only when AssemblyId is present; the Assemblies array is
            // left for callers.
            if (cdrow.Contains("AssemblyId"))
                this.Assembly = new Assemblies(cdrow);
        }

        [DataMember]
        public UOM UOM { get; set; }

        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// ErrorMessage holds just the field label, so validation reports the label text when
        /// ItemNo is missing.
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "Catalog Item No")]
        [DisplayName("Catalog Item No")]
        public string ItemNo { get; set; }

        /// <summary>
        /// Required on an int accepts 0, because a value type is never null; a zero TypeID passes
        /// this check.
        /// </summary>
        [DisplayName("Product Type ID")]
        [DataMember]
        [Required(ErrorMessage = "Product Type ID")]
        public int TypeID { get; set; }

        [DataMember]
        public Category Category { get; set; }

        [DataMember]
        public Category[] Categories { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ERPReferenceId { get; set; }

        [DataMember]
        public string Keywords { get; set; }

        [DataMember]
        public string Image1 { get; set; }

        [DataMember]
        public string Image2 { get; set; }

        [DataMember]
        public int DefaultPrice { get; set; }

        [DataMember]
        public int WorkFlowID { get; set; }

        [DataMember]
        public int ModifiedByID { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int CreatedByID { get; set; }

        [DataMember]
        public int ResultID { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public ProductAttribute ProductAttribute { get; set; }

        [DataMember]
        public List<ProductAttribute> ProductAttributes { get; set; }

        [DataMember]
        public Dictionary<int, Collection> SolrHighlight { get; set; }

        [DataMember]
        public List<UOM> UOMs { get; set; }

        [DataMember]
        public bool IsAllowed { get; set; }

        [DataMember]
        public ShippingRate ShippingRate { get; set; }

        [DataMember]
        public ProductInventory ProductInventory { get; set; }

        [DataMember]
        public Groups Group { get; set; }

        [DataMember]
        public ProductInventory[] ProductInventories { get; set; }

        [DataMember]
        public Groups[] lstGroups { get; set; }

        [DataMember]
        public int PriceAttributeId { get; set; }

        [DataMember]
        public bool IsPercentage { get; set; }

        [DataMember]
        public bool IsMarkDown { get; set; }

        [DataMember]
        public int RateValue { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int SortOrder { get; set; }

        [DataMember]
        public Product[] RelatedProduct { get; set; }

        [DataMember]
        public Shopper Shopper { get; set; }

        [DataMember]
        public ProductReviews[] ProductReviews { get; set; }

        [DataMember]
        public ProductReviews ProductReview { get; set; }

        [DataMember]
        public string RelatedProductId { get; set; }

        [DataMember]
        public decimal Price { get; set; }

        [DataMember]
        public int Quantity { get; set; }

        /// <summary>
        /// The order a product row of an order list belongs to.
        /// </summary>
        [DataMember]
        public int OrderId { get; set; }

        [DataMember]
        public Order Order { get; set; }

        [DataMember]
        public AttributeGroupType AttributeGroupType { get; set; }

        [DataMember]
        public AttributeGroupType[] AttributeGroupTypes { get; set; }

        [DataMember]
        public ProductClass ProductClass { get; set; }

        [DataMember]
        public DiscountGroup ProductDiscountGroup { get; set; }

        [DataMember]
        public Family ProductFamily { get; set; }

        [DataMember]
        public ProductType ProductType { get; set; }

        [DataMember]
        public Module[] ScopeModule { get; set; }

        [DataMember]
        public Status Status { get; set; }

        [DataMember]
        public int AssignedTo { get; set; }

        [DataMember]
        public DateTime? AssignedOn { get; set; }

        /// <summary>
        /// IsWorkFlow is an int, not a bool, and the row constructor does not set it.
        /// </summary>
        [DataMember]
        public int IsWorkFlow { get; set; }

        [DataMember]
        public Supplier[] Supplier { get; set; }

        [DataMember]
        public Supplier Suplier { get; set; }

        [DataMember]
        public List<Supplier> lstSupplier { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public String SupplierPartList { get; set; }

        [DataMember]
        public String SupplierIDList { get; set; }

        [DataMember]
        public decimal CustomPrice { get; set; }

        [DataMember]
        public decimal SubTotal { get; set; }

        [DataMember]
        public decimal GrandTotal { get; set; }

        [DataMember]
        public string SpecialNotes { get; set; }

        [DataMember]
        public decimal Discount { get; set; }

        [DataMember]
        public decimal Tax { get; set; }

        [DataMember]
        public List<Category> lstCategory { get; set; }

        [DataMember]
        public bool IsBundleDiscount { get; set; }

        /// <summary>
        /// IsFreeShip has no DataMember, so data-contract serialization leaves it out and the
        /// receiving side sees false.
        /// </summary>
        public bool IsFreeShip { get; set; }

        [DataMember]
        public bool IsOrderCreated { get; set; }
        
        [DataMember]
        public bool IsShipped { get; set; }

        [DataMember]
        public bool IsShowProductPrice { get; set; }

        [DataMember]
        public ShippingMethod ShippingTrackingNumber { get; set; }

        [DataMember]
        public int MaxQuantity { get; set; }

        [DataMember]
        public Location[] LocationQuatities { get; set; }


        //Import Export Class properties
        public ImportLog ImportLog { get; set; }

        /// <summary>
        /// Filled from the row when LocationID is present; otherwise null.
        /// </summary>
        [DataMember]
        public Location LocationQuantity { get; set; }

        [DataMember]
        public List<Location> lstLocationQuantities { get; set; }

        [DataMember]
        public string UOMName { get; set; }

        [DataMember]
        public string ShortDescription { get; set; }

        [DataMember]
        public Assemblies Assembly { get; set; }

        [DataMember]
        public Assemblies[] Assemblies { get; set; }

        /// <summary>
        /// Dispose only calls GC.SuppressFinalize; it releases no fields, and no finalizer is
        /// declared here, so a using block around a Product frees nothing.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        [DataMember]
        public StoreFront[] StoreFronts { get; set; }

    }
}
