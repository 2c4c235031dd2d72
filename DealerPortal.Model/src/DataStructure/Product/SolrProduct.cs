/*
 * Maps a product document from a Solr index through SolrNet attributes and carries extra stock,
 * rule, price and attribute data beside it. Only Id, ProductId, CatalogItemNo and
 * AlternativeItemID are bound to named fields. OtherFields collects the rest, and the unattributed
 * properties must be filled by other code after a query.
 */
using SolrNet.Attributes;
using System.Collections.Generic;
using DealerPortal.Model.Contracts.Product;
using DealerPortal.Model.DataStructure.Product;

namespace DealerPortal.Model.Datastructure.Product
{
    public class SolrProduct : ISolrProduct
    {
                
        /// <summary>
        /// The document's unique key, held as a long and separate from the int ProductId.
        /// </summary>
        [SolrUniqueKey("Id")]
        public long Id { get; set; }

        [SolrField("ProductId")]
        public int ProductId { get; set; }
               
        [SolrField("CatalogItemNo")]
        public string CatalogItemNo { get; set; }

        /// <summary>
        /// With the "*" name, SolrNet puts every field not mapped to another property into this
        /// dictionary, keyed by field name.
        /// </summary>
        [SolrField("*")]
        public IDictionary<string, object> OtherFields { get; set; }

        public ICollection<int> CategoryId { get; set; }
        public ICollection<string> CategoryName { get; set; }        
        public int Quantity { get; set; }
        public string OutofStockMessage { get; set; }
        public bool BackOrders { get; set; }
        public int MaxQty { get; set; }
        public int MinQty { get; set; }
        public int StockId { get; set; }        
        public bool InStorePickup { get; set; }
        public bool PickupStatus { get; set; }
        public int ProductTypeID { get; set; }
        public bool ShowOutofStock { get; set; }
        public string RouteUrl { get; set; }

        public bool Haz_Mat_Flag { get; set; }
        public bool Product_rule { get; set; }
        public bool Product_ruleSP { get; set; }
        public bool Product_ruleNP { get; set; }
        public bool Product_ruleCP { get; set; }
        public string Product_ruleNPtext { get; set; }
        public string Product_ruleCPtext { get; set; }

        /// <summary>
        /// MinimumQuantity and MinQty are separate properties. IsLowStockThanMin is stored, not
        /// computed from them.
        /// </summary>
        public int MinimumQuantity { get; set; }        
        public decimal DiscountPrice { get; set; }
        public bool IsCatalogPriceRuleApplicable { get; set; }
        public bool IsLowStockThanMin { get; set; }
        /// <summary>
        /// A nullable long, so a missing row number stays null.
        /// </summary>
        public long? Row { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Differs from the CategoryId collection above only in case. The two hold separate values.
        /// </summary>
        public int CategoryID { get; set; }
        public decimal StarValue { get; set; }
        public decimal StarCount { get; set; }

        public string BestSellerDescription { get; set; }
        public string NoImageURL { get; set; }

        [SolrField("AlternativeItemID")]
        public string AlternativeItemID { get; set; }
        public List<ProductUoms> ProductUoms { get; set; }
        public List<LocationQuantity> LocationQuantities { get; set; }        
        public List<ProductAttributes> Attributes { get; set; }
        public IEnumerable<AttributeGroup> AttributeGroup { get; set; }
        /// <summary>
        /// Nullable, so an unknown stock state stays null instead of false.
        /// </summary>
        public bool? IsOutStock { get; set; }
        public ProductPriceInventory ProductPriceInventory { get; set; }
    }
}
