/*
 * Cart totals: subtotal, discount and grand total, each a stored value with no computation here.
 */
using DealerPortal.Model.Contracts.ShoppingCart;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class CartSummary: ICartSummary
    {
        public decimal SubTotal { get; set; }
        public decimal Discount { get; set; }
        public decimal GrandTotal { get; set; }
    }
}
