/*
 * Data-contract enum of entity kinds, each a distinct power of two from Catalog (1) to UOM
 * (16384). It has no reference bits and its numbers differ from Using: Product is 16 here but 64
 * in Using, so casting between the two enums does not keep names.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum What
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Catalog = 1,

        [EnumMember]
        Hierarchy = 2,

        [EnumMember]
        Category = 4,

        [EnumMember]
        CategoryAttributeValue = 8,

        [EnumMember]
        Product = 16,

        [EnumMember]
        ProductAttributeValue = 32,

        [EnumMember]
        ProductGroup = 64,

        [EnumMember]
        ProductDiscountGroup = 128,

        [EnumMember]
        ProductClass = 256,

        [EnumMember]
        ProductFamily = 512,

        [EnumMember]
        ProductType = 1024,

        [EnumMember]
        Supplier = 2048,

        [EnumMember]
        SupplierPartNo = 4096,

        [EnumMember]
        Location = 8192,

        [EnumMember]
        UOM = 16384,

        /// <summary>
        /// Other names the bulk code uses for the members of the same value above.
        /// </summary>
        CATEGORY = Category,
        PRODUCT = Product,
        CategoryAttribute = CategoryAttributeValue,
        /// <summary>
        /// Attribute is another name for ProductAttributeValue (32), not a bit of its own.
        /// </summary>
        Attribute = ProductAttributeValue
    }
}
