/*
 * Flat product-detail model for one product and customer. It gathers attribute group types, groups
 * and attributes, stock and rule flags, review counters, bundles, related products and make/model
 * entries. Unlike Product, its names use underscores, StarValue and StarCount are int, and bundles
 * are ProductBundleModel rows.
 */
using DealerPortal.Model.Contracts.Customer;
using DealerPortal.Model.Contracts.Product;
using DealerPortal.Model.Datastructure.Common;
using DealerPortal.Model.Datastructure.Customer;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Product
{
    public class ProductDetail : IProductDetail
    {
        public List<WebAttributeGroupTypeModel> AttributeGroupType { get; set; }

        public List<WebAttributeGroupModel> AttributeGroup { get; set; }
        public List<ProductAttributes> Attributes { get; set; }
        public int ProductId { get; set; }

        /// <summary>
        /// Nullable, so a product with no type id reads null, not 0.
        /// </summary>
        public int? ProductTypeId { get; set; }
        public int CustomerId { get; set; }
        public string ItemNo { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string Mfg_no { get; set; }
        public string UPC_code { get; set; }
        public string Brand { get; set; }
        public int Quantity { get; set; }
        public string OutofStockMessage { get; set; }
        public bool BackOrders { get; set; }
        public int MaxQty { get; set; }
        public int MinQty { get; set; }
        public int StockId { get; set; }
        public bool InStorePickup { get; set; } 
        public bool Haz_Mat_Flag { get; set; }
        public bool IsActive { get; set; }
        public string BrandImage { get; set; }
        public string MainImage { get; set; }
        public int StarValue { get; set; }
        public int StarCount { get; set; }
        /// <summary>
        /// IsHelpFull, IsNotHelpFull and ReviewId are single ints, separate from the per-review
        /// list in GetReview.
        /// </summary>
        public int IsHelpFull { get; set; }

        public int IsNotHelpFull { get; set; }

        public int ReviewId { get; set; }

        public bool Product_rule { get; set; }

        public bool Product_ruleSP { get; set; }

        public bool Product_ruleNP { get; set; }

        public bool Product_ruleCP { get; set; }

        public string Product_ruleNPtext { get; set; }

        public string Product_ruleCPtext { get; set; }

        /// <summary>
        /// An ordinary property, not a method. It is null until assigned.
        /// </summary>
        public List<CustomerReviewModel> GetReview
        {
            get; set;
        }

        public List<ProductBundleModel> Bundle { get; set; }

        public List<RelatedProductAttributes> RelatedProducts { get; set; }

        public string RouteUrl { get; set; }

        public List<MakeModel> MakeModelList { get; set; }
    }
}
