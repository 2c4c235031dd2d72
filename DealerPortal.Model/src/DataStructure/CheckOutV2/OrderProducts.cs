/*
 * A plain IOrderProducts implementation for one ordered product, holding its price, quantity,
 * money amounts and shipment tracking data, with no computation between them.
 */
namespace DealerPortal.Model.Datastructure.CheckOutV2
{
    using DealerPortal.Model.Contracts.CheckOutV2;

    /// <summary>
    /// One line of an order.
    /// </summary>
    public class OrderProducts : IOrderProducts
    {
        public int WebsiteId { get; set; }

        public int ProductId { get; set; }

        public int CustomerId { get; set; }

        public int OrderId { get; set; }

        public string Description { get; set; }

        public string ItemNo { get; set; }

        public string Title { get; set; }

        public string Image { get; set; }

        public decimal Price { get; set; }

        public int Qty { get; set; }

        /// <summary>
        /// Subtotal, Total, TaxAmount and Discount are each set on their own, and nothing here
        /// derives them from Price and Qty.
        /// </summary>
        public decimal Subtotal { get; set; }

        public decimal Total { get; set; }

        public decimal TaxAmount { get; set; }

        public decimal Discount { get; set; }

        public string TrackingNo { get; set; }

        public int CarrierId { get; set; }
    }
}
