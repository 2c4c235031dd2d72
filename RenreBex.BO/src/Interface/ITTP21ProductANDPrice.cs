/*
 * Pairs a product ID and product type ID with a decimal price and a whole-number quantity.
 */
namespace RenreBex.BO.Interface
{
    public interface ITTP21ProductANDPrice
    {
        int ProductId { get; set; }
        decimal Price { get; set; }
        int Quantity { get; set; }
        int ProductTypeid { get; set; }
    }
}
