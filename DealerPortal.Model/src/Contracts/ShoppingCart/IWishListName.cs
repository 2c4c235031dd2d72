/*
 * Contract for a named wish list: its name, integer Id and the WishList items it holds.
 */
using DealerPortal.Model.Datastructure.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.ShoppingCart
{
    public interface IWishListName
    {
        string wishListName { get; set; }

        int Id { get; set; }

        List<WishList> Items { get; set; }
    }
}
