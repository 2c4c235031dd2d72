/*
 * A named wish list with its id and the WishList items it contains.
 */
using DealerPortal.Model.Contracts.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class WishListName: IWishListName
    {
        public string wishListName { get; set; }
        public int Id { get; set; }
        public List<WishList> Items { get; set; }
    }
}
