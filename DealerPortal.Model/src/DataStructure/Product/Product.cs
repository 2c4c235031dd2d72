/*
 * Full catalogue product: stock rules and flags, price, ratings, meta tags, images, and
 * collections of attribute groups, reviews, bundles, categories, suppliers, related products and
 * make/model entries. Pricing and stock also appear in ProductPriceInventory, which is a separate
 * object. Nothing keeps Price, MinQty, MaxQty or Quantity in step with it.
 */
using DealerPortal.Model.Contracts.Customer;
using DealerPortal.Model.Contracts.Product;
using DealerPortal.Model.DataStructure.Attribute;
using DealerPortal.Model.Datastructure.Category;
using DealerPortal.Model.Datastructure.Common;
using DealerPortal.Model.Datastructure.Product;
using DealerPortal.Model.Datastructure.Supplier;
using System.Collections.Generic;

namespace DealerPortal.Model.DataStructure.Product
{
    public class Product: IProduct
    {
        public int Id { get; set; }
        public string ItemNo { get; set; }
        public int Quantity { get; set; }
        public string OutOfStockMessage { get; set; }
        public bool BackOrders { get; set; }
        public int MaxQty { get; set; }
        public int MinQty { get; set; }
        public int StockId { get; set; }
        public bool InStorePickup { get; set; }
        public string BrandImage { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// ProductRule and its SP, NP and CP variants are independent flags. Only the NP and CP
        /// variants have paired text fields.
        /// </summary>
        public bool ProductRule { get; set; }
        public bool ProductRuleSP { get;set; }
        public bool ProductRuleNP { get; set; }
        public string ProductRuleNPText { get; set; }
        public bool ProductRuleCP { get; set; }
        public string ProductRuleCPText { get; set; }
        public IDetail Customer { get; set; }
        /// <summary>
        /// Distinct from the explicit IProduct.ProductTypeId below. Setting productTypeId on a
        /// Product does not change what an IProduct reference reads.
        /// </summary>
        public int productTypeId { get; set; }
        public bool HazMatFlag { get; set; }
        public decimal Price { get; set; }

        public decimal StarCount { get; set; }

        public decimal StarRate { get; set; }

        public string MetaTitle { get; set; }

        public string MetaDescription { get; set; }

        public string MetaKeyword { get; set; }

        public IEnumerable<string> Image { get; set; }

        public IEnumerable<DataStructure.Product.AttributeGroup> AttributeGroup { get; set; }
       
        public IEnumerable<Review> Reviews { get; set; }

        public IEnumerable<Bundle> Bundles { get; set; }

        public IEnumerable<Datastructure.Category.Category> Categories { get; set; }

        public IEnumerable<Supplier> Suppliers { get; set; }
        public IEnumerable<SolrProduct> ProductReferences { get; set; }

        public IEnumerable<MakeModel> MakeModelList { get; set; }

        public IEnumerable<SolrProduct> TopOrderedProducts { get; set; }
        /// <summary>
        /// Explicit interface implementation with its own backing field, reachable only through an
        /// IProduct reference. It is nullable, while productTypeId is not.
        /// </summary>
        int? IProduct.ProductTypeId { get; set; }
        public IEnumerable<DataStructure.Attribute.Attribute> ProductAttributes{get;set;}
        public int CustomerId { get; set; }
        public string MfgNo { get; set; }

        public ProductPriceInventory ProductPriceInventory { get; set; }
    }
}
