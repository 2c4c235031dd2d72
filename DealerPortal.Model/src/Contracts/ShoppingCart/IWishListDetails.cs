/*
 * Contract pairing a list of WishListName records with a list of WishList items.
 */
using DealerPortal.Model.Datastructure.ShoppingCart;

using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.ShoppingCart
{
    public interface IWishListDetails
    {
        List<WishListName> wishlistnameid { get; set; }

        List<WishList> wishlistitems { get; set; }
    }
}
