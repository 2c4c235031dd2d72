using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using RenreBex.BO.CMS;
using RenreBex.BO.Customer;
using RenreBex.BO.SiteSettings;
using RenreBex.BO.Promotion;

namespace RenreBex.BO.DealerPortal
{
    /// <summary>
    /// website
    /// </summary>
    [DataContract]
    public class Website
    {
        #region Member variables

        /// <summary>
        /// website id
        /// </summary>
        [DataMember]
        public int ID { get; set; }
        /// <summary>
        /// website name
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// user group
        /// </summary>
        [DataMember]
        public UserGroup[] Group { get; set; }
        /// <summary>
        /// website description name
        /// </summary>
        [DataMember]
        public string Description { get; set; }
        /// <summary>
        /// website is active true or false
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }
        /// <summary>
        /// website is deleted true or false
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }
        /// <summary>
        /// created by user id
        /// </summary>
        [DataMember]
        public int CreatedBy { get; set; }
        /// <summary>
        /// result ID
        /// </summary>
        [DataMember]
        public int resultId { get; set; }
        /// <summary>
        /// modified user group
        /// </summary>
        [DataMember]
        public int ModifiedUserGroup { get; set; }
        /// <summary>
        /// user group
        /// </summary>
        [DataMember]
        public UserGroup UserGroup { get; set; }
        /// <summary>
        /// list user group
        /// </summary>
        [DataMember]
        public List<Groups> lstGroup { get; set; }
        /// <summary>
        /// SiteSetting Group Type
        /// </summary>
        [DataMember]
        public SiteSettingGroupType SiteSettingGroupType { get; set; }
        /// <summary>
        /// SiteSetting Website
        /// </summary>
        [DataMember]
        public SiteSettingWebsite[] SitesettngWebsite { get; set; }
        /// <summary>
        /// web CMS informations
        /// </summary>
        [DataMember]
        public CMS.Information[] CMSinformations { get; set; }
        /// <summary>
        /// web CMS information
        /// </summary>
        [DataMember]
        public CMS.Information CMSinformation { get; set; }
        /// <summary>
        /// Assembly
        /// </summary>
        [DataMember]
        public Assemblies Assembly { get; set; }
        /// <summary>
        /// web Site settings
        /// </summary>
        [DataMember]
        public SiteSettings.SiteSetting[] SiteSettings { get; set; }
        /// <summary>
        /// web Menus
        /// </summary>
        [DataMember]
        public CMS.Menu[] Menus { get; set; }
        /// <summary>
        /// Menu
        /// </summary>
        [DataMember]
        public CMS.Menu Menu { get; set; }
        /// <summary>
        /// Contents
        /// </summary>
        [DataMember]
        public Content[] Contents { get; set; }
        /// <summary>
        /// Content
        /// </summary>
        [DataMember]
        public Content Content { get; set; }
        /// <summary>
        /// Products
        /// </summary>
        [DataMember]
        public Product[] Products { get; set; }
        /// <summary>
        /// Product
        /// </summary>
        [DataMember]
        public Product Product { get; set; }
        /// <summary>
        /// Category
        /// </summary>
        [DataMember]
        public Category[] Categorys { get; set; }
        /// <summary>
        /// Category
        /// </summary>
        [DataMember]
        public Category Category { get; set; }
        /// <summary>
        /// Suppliers
        /// </summary>
        [DataMember]
        public Supplier[] Suppliers { get; set; }
        /// <summary>
        /// Supplier
        /// </summary>
        [DataMember]
        public Supplier Supplier { get; set; }
        /// <summary>
        /// web Locations
        /// </summary>
        [DataMember]
        public Location[] Locations { get; set; }
        /// <summary>
        /// web Location
        /// </summary>
        [DataMember]
        public Location Location { get; set; }
        /// <summary>
        /// Assemblies
        /// </summary>
        [DataMember]
        public Assemblies[] Assemblies { get; set; }
        /// <summary>
        /// Form CMS
        /// </summary>
        [DataMember]
        public Form[] Forms { get; set; }
        /// <summary>
        /// Form CMS
        /// </summary>
        [DataMember]
        public Form Form { get; set; }
        /// <summary>
        /// Customer Details
        /// </summary>
        [DataMember]
        public Customer.Detail CustomerDetail { get; set; }
        /// <summary>
        /// Customer Edit Customer Group
        /// </summary>
        [DataMember]
        public Groups CustomerGroup { get; set; }
        /// <summary>
        /// Promotions Coupons
        /// </summary>
        [DataMember]
        public Promotion.Information[] Promotions { get; set; }
        /// <summary>
        /// web Information
        /// </summary>
        [DataMember]
        public Promotion.Information Promotion { get; set; }
        /// <summary>
        /// Websites
        /// </summary>
        [DataMember]
        public Website[] Websites { get; set; }
        /// <summary>
        /// Managing the Address Company 
        /// </summary>
        [DataMember]
        public Company Company { get; set; }
        /// <summary>
        /// sales order
        /// </summary>
        [DataMember]
        public Order Order { get; set; }
        /// <summary>
        /// Conditions one or more requried
        /// </summary>
        [DataMember]
        public Promotion.Condition[] Conditions { get; set; }
        /// <summary>
        /// Condition one or more requried
        /// </summary>
        [DataMember]
        public Promotion.Condition Condition { get; set; }
        /// <summary>
        /// States list
        /// </summary>
        [DataMember]
        public List<State> lstState { get; set; }
        /// <summary>
        /// States Array
        /// </summary>
        [DataMember]
        public State[] State { get; set; }
        /// <summary>
        /// Countries list
        /// </summary>
        [DataMember]
        public List<Country> lstCountry { get; set; }
        /// <summary>
        /// Countries Array
        /// </summary>
        [DataMember]
        public Country[] Country { get; set; }
        /// <summary>
        /// Address Billing True or False
        /// </summary>
        [DataMember]
        public bool IsBillOrShip { get; set; }
        /// <summary>
        /// Address
        /// </summary>
        [DataMember]
        public Address Address { get; set; }
        /// <summary>
        /// Address Array
        /// </summary>
        [DataMember]
        public Address[] Addresses { get; set; }
        /// <summary>
        /// Address
        /// </summary>
        [DataMember]
        public Address ShippingAddress { get; set; }
        /// <summary>
        /// Address Array
        /// </summary>
        [DataMember]
        public Address[] ShipAddress { get; set; }
        /// <summary>
        /// Get Discount Value
        /// </summary>
        [DataMember]
        public Promotion.Information[] Discounts { get; set; }
        /// <summary>
        /// Coupon
        /// </summary>
        [DataMember]
        public Promotion.Information[] Coupon { get; set; }
        /// <summary>
        /// Managing the quote to customer
        /// </summary>
        [DataMember]
        public Quote Quote { get; set; }
        /// <summary>
        /// Managing the Description and status
        /// </summary>
        [DataMember]
        public Status Status { get; set; }
        /// <summary>
        /// Applied Coupons
        /// </summary>
        [DataMember]
        public Dictionary<int, string> AppliedCoupons;

        #endregion

        #region Columns
        /// <summary>
        /// Column names the row constructor reads. They must match the names the database query
        /// returns, including their mixed casing.
        /// </summary>
        public const string WEBSITEID = "websiteID";
        public const string NAME = "Name";
        public const string DESCRIPTION = "description";
        public const string ISACTIVE = "isactive";
        public const string CREATEDBY = "CreatedBy";
        public const string MODIFIEDBY = "modifiedby";
        public const string ISDELETE = "isdelete";
        public const string RESULTID = "resultID";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        #endregion

        /// <summary>
        /// Empty constructor, so WCF callers and services can fill the properties themselves.
        /// </summary>
        public Website()
        {
        }
        /// <summary>
        /// Builds a website from a data row
        /// </summary>
        /// <param name="cdRow"></param>
        public Website(CDataRow cdRow)
        {
            // Scalar fields are read from the row first. Nested objects are built further down,
            // only when their key column is present.
            ID = cdRow.IntValue(WEBSITEID);
            Name = cdRow.StringValue(NAME);
            IsDeleted = cdRow.BoolValue(ISDELETE);
            IsActive = cdRow.BoolValue(ISACTIVE);
            Description = cdRow.StringValue(DESCRIPTION);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            resultId = cdRow.IntValue(RESULTID);
            // The same row is passed whole to each nested constructor. One joined result set can
            // therefore fill the website and any related record it carries.
            if (cdRow.Contains("sgtid"))
            {
                // A site-setting group type is attached only when the row has an "sgtid" column.
                // Otherwise the property stays null.
                SiteSettingGroupType = new SiteSettingGroupType(cdRow);
            }
            if (cdRow.Contains("PageID"))
            {
                // A row carrying "PageID" comes from a CMS page query and also fills the CMS
                // information.
                CMSinformation = new CMS.Information(cdRow);
            }
            if (cdRow.Contains("orderid"))
            {
                // Order, quote and status are each built only when their own id column is present.
                // One row can yield any mix of them.
                this.Order = new Order(cdRow);
            }
            if(cdRow.Contains("QuoteId"))
            {
                this.Quote = new Quote(cdRow);
            }
            if (cdRow.Contains("StatusID"))
            {
                this.Status = new Status(cdRow);
            }
            // ModifiedUserGroup is read without a presence check, like the scalar fields above.
            ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            if (cdRow.Contains("AssemblyId"))
            {
                Assembly = new Assemblies(cdRow);
            }
            // Any row with a plain "ID" column gets a Menu built from it. Adding an "ID" column to
            // another query will therefore also create a Menu.
            if (cdRow.Contains("ID"))
            {
                this.Menu = new CMS.Menu(cdRow);
            }
            if (cdRow.Contains("conID"))
            {
                Content = new Content(cdRow);
            }
            if (cdRow.Contains("customerid"))
            {
                // A "customerid" column makes the row also fill a customer detail.
                CustomerDetail = new Detail(cdRow);
            }
            if (cdRow.Contains("FormCMSID"))
            {
                Form = new Form(cdRow);
            }
            if (cdRow.Contains("groupID"))
            {
                // "groupID" fills CustomerGroup, not the Group or UserGroup properties.
                CustomerGroup = new Groups(cdRow);
            }
            // Product, category, supplier, company and location follow the same rule: each needs
            // its own id column in the row.
            if (cdRow.Contains("productID"))
            {
                this.Product = new Product(cdRow);
            }
            if (cdRow.Contains("categoryId"))
            {
                this.Category = new Category(cdRow);
            }
            if (cdRow.Contains("supplierid"))
            {
                this.Supplier = new Supplier(cdRow);
            }
            if (cdRow.Contains("companyID"))
            {
                this.Company = new Company(cdRow);
            }
            if (cdRow.Contains("LocationID"))
            {
                this.Location = new Location(cdRow);
            }
            if (cdRow.Contains("ruleID"))
            {
                // A "ruleID" column marks the row as carrying a promotion.
                this.Promotion = new Promotion.Information(cdRow);
            }
            if (cdRow.Contains("FormCMSID"))
            {
                Form = new Form(cdRow);
            }
            if (cdRow.Contains("conditionID"))
            {
                // A "conditionID" column fills a single promotion condition. The Conditions array
                // is not filled here.
                Condition = new Promotion.Condition(cdRow);
            }
        }
    }
}
