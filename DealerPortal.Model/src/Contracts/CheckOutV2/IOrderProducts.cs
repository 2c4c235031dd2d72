/*
 * Declares one order line: website, customer, order and product ids, item number, title,
 * description and image, unit price and quantity, subtotal, total, tax and discount, plus tracking
 * number and carrier id.
 */
using System;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IOrderProducts
    {
        int WebsiteId { get; set; }

        int ProductId { get; set; }

        int CustomerId { get; set; }

        int OrderId { get; set; }

        String Description { get; set; }

        String ItemNo { get; set; }

        String Title { get; set; }

        String Image { get; set; }

        decimal Price { get; set; }

        int Qty { get; set; }

        decimal Subtotal { get; set; }

        decimal Total { get; set; }

        decimal TaxAmount { get; set; }

        decimal Discount { get; set; }

        String TrackingNo { get; set; }

        int CarrierId { get; set; }
    }
}
