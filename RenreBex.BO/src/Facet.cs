/*
 * Models a search facet with a name, an optional numeric range, and a link to one category or
 * product attribute. It also carries the bulk-search filter: a Using kind, an item array per kind,
 * and per-item conditions and conjunctions. The row constructor fills only the scalar fields and
 * the two single links. Every array, Using and LogicalConjuction stay for callers to set.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class Facet
    {
        public const string FACETID = "facetId";
        public const string FACETNAME = "facetName";
        public const string STARTRANGE = "startRange";
        public const string ENDRANGE = "endRange";
        public const string RANGEABLE = "Rangeable";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        
        public Facet()
        {
        }

        /// <summary>
        /// Category and ProductAttribute are each built from the same row, but only when that row
        /// has a categoryId or pattributeId column respectively. One joined row can therefore yield
        /// both the facet and its linked objects; without those columns the links stay null.
        /// </summary>
        public Facet(CDataRow cDataRow)
        {
            Name = cDataRow.StringValue(FACETNAME);
            Id = cDataRow.IntValue(FACETID);
            // StartRange and EndRange are decimal bounds. They are read whatever the Rangeable
            // flag holds, so a facet that is not rangeable can still carry range values.
            StartRange = cDataRow.DecimalValue(STARTRANGE);
            EndRange = cDataRow.DecimalValue(ENDRANGE);
            Rangeable = cDataRow.BoolValue(RANGEABLE);
            ModifiedUserGroup = cDataRow.IntValue(MODIFIEDUSERGROUP);
            if (cDataRow.Contains("categoryId"))
                Category = new Category(cDataRow);
            if (cDataRow.Contains("pattributeId"))
                ProductAttribute = new ProductAttribute(cDataRow);
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public decimal StartRange { get; set; }

        [DataMember]
        public decimal EndRange { get; set; }

        /// <summary>
        /// categorys and Categories are two separate Category arrays, and Attributes and
        /// ProductsAttributes are two separate ProductAttribute arrays. The row constructor sets
        /// none of them.
        /// </summary>
        [DataMember]
        public Category[] categorys { get; set; }

        [DataMember]
        public ProductAttribute[] Attributes { get; set; }

        [DataMember]
        public bool Rangeable { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public Category Category { get; set; }

        [DataMember]
        public ProductAttribute ProductAttribute { get; set; }

        /// <summary>
        /// What the bulk search filters on: Using names the kind of item, the array of that kind
        /// holds the items, and ItemCondition[i] with ItemLogicalConjuction[i] tell how item i is
        /// matched and joined to the next. LogicalConjuction joins this facet to the next one.
        /// </summary>
        [DataMember]
        public Using Using { get; set; }

        /// <summary>
        /// These are indexed alongside the items of the kind that Using names. Each should
        /// therefore have one entry per item: three products need three conditions and three
        /// conjunctions.
        /// </summary>
        [DataMember]
        public ItemCondition[] ItemCondition { get; set; }

        [DataMember]
        public BooleanCondition[] ItemLogicalConjuction { get; set; }

        [DataMember]
        public BooleanCondition LogicalConjuction { get; set; }

        [DataMember]
        public Catalog[] Catalogs { get; set; }

        [DataMember]
        public Hierarchy[] Hierarchies { get; set; }

        [DataMember]
        public Category[] Categories { get; set; }

        [DataMember]
        public CategoryAttributes[] CategoryAttributes { get; set; }

        [DataMember]
        public Product[] Products { get; set; }

        [DataMember]
        public ProductAttribute[] ProductsAttributes { get; set; }

        [DataMember]
        public Groups[] ProductGroups { get; set; }

        [DataMember]
        public DiscountGroup[] ProductDiscountGroups { get; set; }

        [DataMember]
        public ProductClass[] ProductClasses { get; set; }

        [DataMember]
        public Family[] ProductFamilies { get; set; }

        [DataMember]
        public ProductType[] ProductTypes { get; set; }

        [DataMember]
        public Supplier[] Suppliers { get; set; }

        [DataMember]
        public Supplier[] SuppliersPartNos { get; set; }

        [DataMember]
        public Location[] Locations { get; set; }
    }
}
