/*
 * Defines CustomGrid, a WCF data contract that bundles one grid response: a total record count,
 * the paging and sorting settings, two find strings, and one typed array per kind of record, from
 * shoppers and products to orders, CMS content and dealer portal websites. Every property carries
 * [DataMember], so DataContractSerializer writes each one, including those left null. The class
 * has no logic of its own. Nothing here fills the arrays, links them to each other, or checks
 * TotalRecordCount against any of them, so each stays null until a caller assigns it.
 */
namespace RenreBex.BO
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Class for CustomGrid 
    /// Purpose - This class describes all Usergrid Fields.
    /// </summary>
    [DataContract]
    public class CustomGrid
    {
        /// <summary>
        /// A plain int that defaults to 0 and is not derived from the length of any array.
        /// </summary>
        [DataMember]
        public int TotalRecordCount { get; set; }
        /// <summary>
        /// Null unless set; when present it carries the page index, page size, sort column and
        /// direction.
        /// </summary>
        [DataMember]
        public PageingSorting PageingSorting { get; set; }
        /// <summary>
        /// A string, unlike TotalRecordCount, so any numeric use means parsing it.
        /// </summary>
        [DataMember]
        public string TotalFindStringCount { get; set; }
        [DataMember]
        public Shopper[] Shoppers { get; set; }
        [DataMember]
        public Product[] Products { get; set; }
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }

        /// <summary>
        /// The dealer portal's own attribute group types, groups and attributes.
        /// </summary>
        [DataMember]
        public DealerPortal.AttributeGroupType[] DealerAttributeGroupTypes { get; set; }

        /// <summary>
        /// These use the DealerPortal types, which are separate from the same-named AttributeGroups
        /// and ProductAttributes members typed from this namespace.
        /// </summary>
        [DataMember]
        public DealerPortal.AttributeGroup[] DealerAttributeGroups { get; set; }

        [DataMember]
        public DealerPortal.ProductAttribute[] DealerProductAttributes { get; set; }

        /// <summary>
        /// LayoutSetting and TableStyleSettings both come from the LayoutDesigner namespace.
        /// </summary>
        [DataMember]
        public LayoutDesigner.LayoutSetting[] LayoutDesigners { get; set; }

        [DataMember]
        public LayoutDesigner.TableStyleSettings[] TableStyleSettings { get; set; }
        [DataMember]
        public Contact[] Contacts { get; set; }
        [DataMember]
        public UOM[] UOM { get; set; }
        [DataMember]
        public ShippingRate[] ShippingRate { get; set; }
        [DataMember]
        public ProductReviews[] ProductReviews { get; set; }
        [DataMember]
        public AttributeGroupType[] AttributeGroupTypes { get; set; }
        [DataMember]
        public AttributeGroup[] AttributeGroups { get; set; }
        [DataMember]
        public Category[] Category { get; set; }
        [DataMember]
        public Catalog[] Catalog { get; set; }
        [DataMember]
        public Hierarchy[] Hierarchy { get; set; }
        [DataMember]
        public CategoryAttributes[] CategoryAttributes { get; set; }
        [DataMember]
        public Supplier[] Supplier { get; set; }
        [DataMember]
        public Location[] Location { get; set; }
        [DataMember]
        public Auditorial[] Auditorials { get; set; }
        /// <summary>
        /// ProductGroup and CustomerGroups share the Groups type, whose instances can carry both
        /// Product and Customers arrays.
        /// </summary>
        [DataMember]
        public Groups[] ProductGroup { get; set; }
        [DataMember]
        public ProductClass[] ProductClasss { get; set; }
        [DataMember]
        public ProductType[] ProductType { get; set; }
        [DataMember]
        public Family[] Family { get; set; }
        [DataMember]
        public DiscountGroup[] DiscountGroups { get; set; }
        [DataMember]
        public UserGroup[] UserGroups { get; set; }
        [DataMember]
        public User[] UserList { get; set; }
        [DataMember]
        public Permission[] Permission { get; set; }
        [DataMember]
        public string FindAttributeNameString { get; set; }
        /// <summary>
        /// Holds Customer.Detail items rather than a Customer type from this namespace.
        /// </summary>
        [DataMember]
        public Customer.Detail[] Customer { get; set; }
        [DataMember]
        public Quote[] Quotes { get; set; }
        [DataMember]
        public Promotion.Information[] Promotions { get; set; }
        [DataMember]
        public Promotion.Condition[] Condition { get; set; }
        [DataMember]
        public CMS.Information[] CMSInformations { get; set; }
        [DataMember]
        public CMS.Content[] CMSContents { get; set; }
        [DataMember]
        public Groups[] CustomerGroups { get; set; }
        [DataMember]
        public CMS.Menu[] CMSMenus { get; set; }
        [DataMember]
        public Company[] CompanyList { get; set; }
        [DataMember]
        public Order[] Order { get; set; }
        [DataMember]
        public Country[] Countries { get; set; }
        [DataMember]
        public StoreFront[] StoreFront { get; set; }
        [DataMember]
        public Status[] Status { get; set; }

        [DataMember]
        public Assemblies[] Assemblies { get; set; }

        [DataMember]
        public CustomImport[] CustomImport { get; set; }

        [DataMember]
        public CustomSearch[] CustomSearch { get; set; }

        [DataMember]
        public PostType[] PostType { get; set; }

        [DataMember]
        public CMS.Post[] Post { get; set; }

        [DataMember]
        public ImportLog[] ImportLog { get; set; }
        /// <summary>
        /// Wishlists
        /// </summary>
        [DataMember]
        public WishList[] Wishlists { get; set; }
        /// <summary>
        /// Websites
        /// </summary>
        [DataMember]
        public DealerPortal.Website[] Website { get; set; }
        
        /// <summary>
        /// Unlike Website, which is an array, this member holds a single DealerPortal.Website.
        /// </summary>
        [DataMember]
        public DealerPortal.Website Websites { get; set; }
    }
}
