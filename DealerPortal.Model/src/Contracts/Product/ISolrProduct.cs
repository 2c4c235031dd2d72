/*
 * Contract for a product as returned from a search index. It holds identity, categories, stock and
 * ordering limits, pickup and hazmat flags, product rule flags with texts, and pricing and rating
 * figures. An open OtherFields dictionary holds extra values, and a ProductPriceInventory result
 * is nested inside.
 */
using DealerPortal.Model.Datastructure.Product;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Product
{
    public interface ISolrProduct
    {
        /// <summary>
        /// Id is a long, separate from the int ProductId.
        /// </summary>
        long Id { get; set; }

        int ProductId { get; set; }

        string CatalogItemNo { get; set; }

        /// <summary>
        /// CategoryId is a collection while CategoryID is a single int; they differ only in case
        /// and are distinct members.
        /// </summary>
        ICollection<int> CategoryId { get; set; }

        ICollection<string> CategoryName { get; set; }

        /// <summary>
        /// Values are typed object, so readers must cast each entry to its expected type.
        /// </summary>
        IDictionary<string, object> OtherFields { get; set; }

        int Quantity { get; set; }

        string OutofStockMessage { get; set; }

        bool BackOrders { get; set; }

        int MaxQty { get; set; }

        int MinQty { get; set; }

        int StockId { get; set; }

        bool InStorePickup { get; set; }

        bool PickupStatus { get; set; }

        int ProductTypeID { get; set; }

        bool ShowOutofStock { get; set; }

        string RouteUrl { get; set; }

        bool Haz_Mat_Flag { get; set; }

        bool Product_rule { get; set; }

        bool Product_ruleSP { get; set; }

        bool Product_ruleNP { get; set; }

        bool Product_ruleCP { get; set; }

        string Product_ruleNPtext { get; set; }

        string Product_ruleCPtext { get; set; }

        /// <summary>
        /// MinimumQuantity sits beside MinQty, and each is set on its own.
        /// </summary>
        int MinimumQuantity { get; set; }

        decimal DiscountPrice { get; set; }

        bool IsCatalogPriceRuleApplicable { get; set; }

        bool IsLowStockThanMin { get; set; }

        /// <summary>
        /// Row and IsOutStock are nullable, so both may be absent from a result.
        /// </summary>
        long? Row { get; set; }

        bool? IsOutStock { get; set; }

        string Image { get; set; }

        int CategoryID { get; set; }

        decimal StarValue { get; set; }

        decimal StarCount { get; set; }

        /// <summary>
        /// The nested price and inventory result carries its own quantity bounds beside the ones
        /// above.
        /// </summary>
        ProductPriceInventory ProductPriceInventory { get; set; }
    }
}
