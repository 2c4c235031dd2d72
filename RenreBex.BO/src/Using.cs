/*
 * Ulong enum naming what an operation touches, one bit per entity or per reference link between
 * entities, so a set of targets is an OR of members; for example Catalog | Product is 65. Several
 * members share a value with an earlier one, and the Ref members and All are not marked
 * EnumMember.
 */
using System;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum Using : ulong
    {
        [EnumMember]
        None = 0L,

        [EnumMember]
        Catalog = 1L,

        [EnumMember]
        Hierarchy = 2L,

        /// <summary>
        /// Without EnumMember this value is outside the data contract; DataContractSerializer only
        /// writes a value of this enum that equals a member marked EnumMember.
        /// </summary>
        CatalogRefHierarchy = 4L,

        [EnumMember]
        Category = 8L,

        /// <summary>
        /// Both names are 16, so they are one value and Enum.ToString may print either; the same
        /// holds for the two 128 members below.
        /// </summary>
        HierarchyRefCategory = 16L,
        CategoryRefHierarchy = 16L,

        [EnumMember]
        CategoryAttributeValue = 32L,

        [EnumMember]
        Product = 64L,

        CategoryRefProduct = 128L,
        ProductRefCategory = 128L,

        [EnumMember]
        ProductAttributeValue = 256L,

        [EnumMember]
        ProductGroup = 512L,
        ProductRefGroup = 1024L,

        [EnumMember]
        ProductDiscountGroup = 2048L,
        ProductRefDiscountGroup = 4096L,

        [EnumMember]
        ProductClass= 8192L,
        ProductRefClass = 16384L,

        [EnumMember]
        ProductFamily = 32768L,
        ProductRefFamily = 65536L,

        [EnumMember]
        ProductType = 131072L,
        ProductRefProductType = 262144L,

        [EnumMember]
        Supplier = 524288L,

        [EnumMember]
        SupplierPartNo = 1048576L,

        [EnumMember]
        Location = 2097152L,

        [EnumMember]
        UOM = 4194304,

		[EnumMember]
		Attribute = 8388608L,

        [EnumMember]
        User = 16777216L,

        /// <summary>
        /// All is 2^25 − 1: every bit from Catalog (1) up to User (2^24), reference bits included.
        /// Categories_Guid (2^25) and Modules (2^26) lie above it, so All does not cover them.
        /// </summary>
        All = 33554431L,

        /// <summary>
        /// The names the bulk search and action code uses. Each one not marked EnumMember is
        /// another name for the member of the same value above; Categories_Guid and Modules are
        /// bits of their own.
        /// </summary>
        Categories = Category,
        CategoryAttribute = CategoryAttributeValue,
        ProductAttribute = ProductAttributeValue,
        ProductAttributeVAlue = ProductAttributeValue,
        CatalogReferenceHierarchy = CatalogRefHierarchy,
        CategoryReferenceHierarchy = CategoryRefHierarchy,
        ProductReferenceCategory = ProductRefCategory,
        ProductReferenceGroup = ProductRefGroup,
        ProductReferenceDiscountGroup = ProductRefDiscountGroup,
        ProductReferenceClass = ProductRefClass,
        ProductReferenceFamily = ProductRefFamily,
        ProductReferenceType = ProductRefProductType,
        ProductGroups = ProductGroup,
        ProductDiscountGroups = ProductDiscountGroup,
        ProductSupplier = Supplier,
        ProductSupplierPartNo = SupplierPartNo,
        ProductLocation = Location,
        USERINFO = User,

        [EnumMember]
        Categories_Guid = 33554432L,

        [EnumMember]
        Modules = 67108864L
    };
}
