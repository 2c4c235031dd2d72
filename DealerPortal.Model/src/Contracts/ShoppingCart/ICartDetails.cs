/*
 * Contract for one cart line: product identity and display data, unit price, quantity, a settable
 * subtotal and a ProductPriceInventory record.
 */
using DealerPortal.Model.Datastructure.Product;

namespace DealerPortal.Model.Contracts.ShoppingCart
{
    public interface ICartDetails
    {
        int ProductId { get; set; }

        string CataLogItemNo { get; set; }

        string ProductUrl { get; set; }

        string Image { get; set; }

        string ProductTitle { get; set; }

        decimal Price { get; set; }

        int Quantity { get; set; }

        decimal SubTotal { get; set; }

        ProductPriceInventory Inventory { get; set; }
    }
}
