/*
 * Contract for a full product view. It holds stock and ordering limits, pickup and hazmat flags,
 * product rule flags with their texts, price and rating figures, and meta tags. It also links an
 * IDetail customer and several collections: images, attribute groups, reviews, bundles, suppliers,
 * attributes, referenced products, make/model entries and top-ordered products. Most collections
 * use concrete data types, while Customer uses the IDetail interface.
 */
using DealerPortal.Model.Contracts.Customer;
using DealerPortal.Model.DataStructure.Product;
using DealerPortal.Model.Datastructure.Common;
using DealerPortal.Model.Datastructure.Supplier;
using DealerPortal.Model.DataStructure.Attribute;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Product
{
    public interface IProduct
    {
        int Id { get; set; }

        int? ProductTypeId { get; set; }

        string ItemNo { get; set; }

        int Quantity { get; set; }

        string OutOfStockMessage { get; set; }

        bool BackOrders { get; set; }

        /// <summary>
        /// MaxQty and MinQty are independent ints, and the contract does not enforce MinQty not
        /// exceeding MaxQty.
        /// </summary>
        int MaxQty { get; set; }

        int MinQty { get; set; }

        int StockId { get; set; }

        bool InStorePickup { get; set; }

        bool HazMatFlag { get; set; }

        string BrandImage { get; set; }

        bool IsActive { get; set; }

        /// <summary>
        /// ProductRule and its SP, NP and CP variants are separate bools; the NP and CP variants
        /// each have a matching text.
        /// </summary>
        bool ProductRule { get; set; }

        bool ProductRuleSP { get; set; }

        bool ProductRuleNP { get; set; }

        string ProductRuleNPText { get; set; }

        bool ProductRuleCP { get; set; }

        string ProductRuleCPText { get; set; }

        decimal Price { get; set; }

        /// <summary>
        /// StarCount and StarRate are decimals here, while IProductDetail uses ints for its star
        /// values.
        /// </summary>
        decimal StarCount { get; set; }

        decimal StarRate { get; set; }

        int CustomerId { get; set; }

        string MetaTitle { get; set; }

        string MetaDescription { get; set; }

        string MetaKeyword { get; set; }     

        IDetail Customer { get; set; }

        /// <summary>
        /// The collections are IEnumerable, so implementers decide whether an absent list is null
        /// or empty.
        /// </summary>
        IEnumerable<string> Image { get; set; }

        IEnumerable<AttributeGroup> AttributeGroup { get; set; }

        IEnumerable<Review> Reviews { get; set; }

        IEnumerable<Bundle> Bundles { get; set; }

        IEnumerable<Datastructure.Supplier.Supplier> Suppliers { get; set; }

        IEnumerable<DataStructure.Attribute.Attribute> ProductAttributes { get; set; }

        /// <summary>
        /// ProductReferences and TopOrderedProducts share the same element type but are separate
        /// sequences.
        /// </summary>
        IEnumerable<Datastructure.Product.SolrProduct> ProductReferences { get; set; }

        IEnumerable<MakeModel> MakeModelList { get; set; }

        IEnumerable<Datastructure.Product.SolrProduct> TopOrderedProducts { get; set; }
    }
}
