/*
 * Holds one array per kind of record a grid screen can list, together with paging and sorting
 * settings and total counts, so a single object can carry whichever list is being shown. Most
 * members are arrays of a business type, and a few carry search text and counts. Nothing in the
 * interface ties the counts to the array lengths or says which array is filled; that is up to each
 * implementer and its caller.
 */
namespace RenreBex.BO
{
    public interface ICustomGrid
    {
        Assemblies[] Assemblies { get; set; }
        AttributeGroup[] AttributeGroups { get; set; }
        AttributeGroupType[] AttributeGroupTypes { get; set; }
        Auditorial[] Auditorials { get; set; }
        Catalog[] Catalog { get; set; }
        Category[] Category { get; set; }
        CategoryAttributes[] CategoryAttributes { get; set; }
        CMS.Content[] CMSContents { get; set; }
        CMS.Information[] CMSInformations { get; set; }
        CMS.Menu[] CMSMenus { get; set; }
        Company[] CompanyList { get; set; }
        Promotion.Condition[] Condition { get; set; }
        ConfigureShippingSettings[] ConfigureShippingSettings { get; set; }
        Contact[] Contacts { get; set; }
        Country[] Countries { get; set; }
        Customer.Detail[] Customer { get; set; }
        /// <summary>
        /// The same Groups type backs both this member and ProductGroup, so a Groups array can be
        /// placed in either one.
        /// </summary>
        Groups[] CustomerGroups { get; set; }
        CustomImport[] CustomImport { get; set; }
        CustomSearch[] CustomSearch { get; set; }
        DiscountGroup[] DiscountGroups { get; set; }
        Family[] Family { get; set; }
        /// <summary>
        /// This is text rather than an array, just like TotalFindStringCount below.
        /// </summary>
        string FindAttributeNameString { get; set; }
        Hierarchy[] Hierarchy { get; set; }
        ImportLog[] ImportLog { get; set; }
        Location[] Location { get; set; }
        Order[] Order { get; set; }
        /// <summary>
        /// Carries the page and sort request and the state returned with the list that was fetched.
        /// </summary>
        PageingSorting PageingSorting { get; set; }
        PaymentMethods[] PaymentMethods { get; set; }
        Permission[] Permission { get; set; }
        CMS.Post[] Post { get; set; }
        PostType[] PostType { get; set; }
        ProductAttribute[] ProductAttributes { get; set; }
        ProductClass[] ProductClasss { get; set; }
        Groups[] ProductGroup { get; set; }
        ProductParts[] ProductParts { get; set; }
        ProductReviews[] ProductReviews { get; set; }
        Product[] Products { get; set; }
        ProductType[] ProductType { get; set; }
        Promotion.Information[] Promotions { get; set; }
        Quote[] Quotes { get; set; }
        Role[] Role { get; set; }
        ShippingMethod[] ShippingMethod { get; set; }
        ShippingRate[] ShippingRate { get; set; }
        Shopper[] Shoppers { get; set; }
        Status[] Status { get; set; }
        StoreFront[] StoreFront { get; set; }
        Supplier[] Supplier { get; set; }
        /// <summary>
        /// The count is kept as a string here, while TotalRecordCount below is an int.
        /// </summary>
        string TotalFindStringCount { get; set; }
        /// <summary>
        /// This is the total before paging, so it can exceed the length of whichever array is
        /// filled.
        /// </summary>
        int TotalRecordCount { get; set; }
        UOM[] UOM { get; set; }
        UserGroup[] UserGroups { get; set; }
        User[] UserList { get; set; }
        /// <summary>
        /// Website holds an array, while Websites just below holds a single DealerPortal.Website.
        /// </summary>
        DealerPortal.Website[] Website { get; set; }
        DealerPortal.Website Websites { get; set; }
        WishList[] Wishlists { get; set; }
    }
}
