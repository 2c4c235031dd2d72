/*
 * Contract for cart totals: subtotal, discount and grand total, each a settable decimal with no
 * relation enforced here.
 */
using DealerPortal.Model.Datastructure.ShoppingCart;


namespace DealerPortal.Model.Contracts.ShoppingCart
{
    public interface ICartSummary
    {
        decimal SubTotal { get; set; }

        decimal Discount { get; set; }

        decimal GrandTotal { get; set; }
    }
}
