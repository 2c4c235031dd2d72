/*
 * Contract for a cart listing: an item count and sum declared as separate settable properties
 * beside the list of CartDetails lines.
 */
using DealerPortal.Model.Datastructure.ShoppingCart;

using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.ShoppingCart
{
    public interface ICartItems
    {
        int CountOfItems { get; set; }

        decimal SumofCartItems { get; set; }

        List<CartDetails> Cart { get; set; }
    }
}
