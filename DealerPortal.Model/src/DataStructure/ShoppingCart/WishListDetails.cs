/*
 * Holds the wish lists by name and id alongside the wish list items, as two separate lists.
 */
using DealerPortal.Model.Contracts.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class WishListDetails: IWishListDetails
    {
       public List<WishListName> wishlistnameid { get; set; }
       public List<WishList> wishlistitems { get; set; }
    }
}
