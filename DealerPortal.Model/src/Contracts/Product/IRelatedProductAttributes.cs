/*
 * Contract for a related product line as shown with a product. It covers quantity, descriptions,
 * item id, pickup and hazmat flags, product rule flags with their texts, stock message, image,
 * price and package data. It also refers to the referencing product and a PTypeID.
 */
namespace DealerPortal.Model.Contracts.Product
{
    public interface IRelatedProductAttributes
    {

    int ProductId { get; set; }

        int Quantity { get; set; }

        string Description { get; set; }

        string LongDescription { get; set; }

        string item_ID { get; set; }

        bool InStorePickup { get; set; }

        bool Haz_Mat_Flag { get; set; }

        bool Product_rule { get; set; }

        bool Product_ruleSP { get; set; }

        bool Product_ruleNP { get; set; }

        bool Product_ruleCP { get; set; }

        string OutofStockMessage { get; set; }

        bool BackOrders { get; set; }

        string Product_ruleNPtext { get; set; }

        string Product_ruleCPtext { get; set; }

        /// <summary>
        /// Unit is an int here, while IProductAttributes holds Unit as a string.
        /// </summary>
        int Unit { get; set; }

        string Image { get; set; }

        /// <summary>
        /// Price is a string here, unlike the decimal prices in the other product contracts.
        /// </summary>
        string Price { get; set; }

        int PackageQuantity { get; set; }

        /// <summary>
        /// ReferenceProductID sits beside ProductId, so one record carries both the related product
        /// and the one it relates to.
        /// </summary>
        int ReferenceProductID { get; set; }

        int PTypeID { get; set; }
    }
}
