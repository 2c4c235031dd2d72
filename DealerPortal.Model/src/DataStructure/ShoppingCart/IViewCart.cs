/*
 * Contract for cart view data: CartDetails lines with subtotal, discount and grand total decimals.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public interface IViewCart
    {
        List<CartDetails> CartProducts { get; set; }

        decimal SubTotal { get; set; }

        decimal Discount { get; set; }

        decimal GrandTotal { get; set; }
    }
}
