/*
 * Contract for a product detail page. It gathers attribute group types, groups and attributes,
 * stock and ordering limits, pickup and hazmat flags, brand and image, rating and review figures,
 * and product rule flags with their texts. It also holds reviews, bundles, related products, the
 * route URL and make/model entries. It is declared partial, so further members may be declared
 * elsewhere in the assembly.
 */
using System.Collections.Generic;
using DealerPortal.Model.Contracts.Customer;
using DealerPortal.Model.Datastructure.Product;

namespace DealerPortal.Model.Contracts.Product
{
    public partial interface IProductDetail
    {

        /// <summary>
        /// AttributeGroupType, AttributeGroup and Attributes are separate lists, and the contract
        /// does not nest them.
        /// </summary>
        List<WebAttributeGroupTypeModel> AttributeGroupType { get; set; }

        List<WebAttributeGroupModel> AttributeGroup { get; set; }

        List<ProductAttributes> Attributes { get; set; }

        int ProductId { get; set; }

        /// <summary>
        /// Nullable, so a product may have no type id.
        /// </summary>
        int? ProductTypeId { get; set; }

        int CustomerId { get; set; }

        string ItemNo { get; set; }

        int CategoryId { get; set; }

        string CategoryName { get; set; }

        string Mfg_no { get; set; }

        string UPC_code { get; set; }

        string Brand { get; set; }

        int Quantity { get; set; }

        string OutofStockMessage { get; set; }

        bool BackOrders { get; set; }

        int MaxQty { get; set; }

        int MinQty { get; set; }

        int StockId { get; set; }

        bool InStorePickup { get; set; }

        bool Haz_Mat_Flag { get; set; }

        bool IsActive { get; set; }

        string BrandImage { get; set; }

        string MainImage { get; set; }

        /// <summary>
        /// StarValue and StarCount are ints here, unlike the decimals in IProduct.
        /// </summary>
        int StarValue { get; set; }

        int StarCount { get; set; }

        /// <summary>
        /// IsHelpFull and IsNotHelpFull are ints, alongside a single ReviewId.
        /// </summary>
        int IsHelpFull { get; set; }

        int IsNotHelpFull { get; set; }

        int ReviewId { get; set; }                                             

        /// <summary>
        /// Product_rule and its SP, NP and CP variants are separate bools; the NP and CP variants
        /// have matching text fields.
        /// </summary>
        bool Product_rule { get; set; }

        bool Product_ruleSP { get; set; }

        bool Product_ruleNP { get; set; }

        bool Product_ruleCP { get; set; }

        string Product_ruleNPtext { get; set; }

        string Product_ruleCPtext { get; set; }

        /// <summary>
        /// GetReview is a settable list property despite its verb-style name.
        /// </summary>
        List<Datastructure.Customer.CustomerReviewModel> GetReview { get; set; }

        List<ProductBundleModel> Bundle { get; set; }

        List<RelatedProductAttributes> RelatedProducts { get; set; }

        string RouteUrl { get; set; }

        /// <summary>
        /// MakeModelList is a List here, while IProduct exposes it as IEnumerable.
        /// </summary>
        List<DealerPortal.Model.Datastructure.Common.MakeModel> MakeModelList { get; set; }
    }
}
