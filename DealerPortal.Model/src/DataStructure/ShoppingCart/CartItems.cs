/*
 * Cart lines, with an item count and a sum held in their own fields rather than derived from Cart.
 */
using DealerPortal.Model.Contracts.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class CartItems: ICartItems
    {
        public int CountOfItems { get; set; }
        public decimal SumofCartItems { get; set; }
        public List<CartDetails> Cart { get; set; }
    }
}
