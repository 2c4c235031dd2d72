/*
 * Cart view: product lines plus subtotal, discount and grand total, stored as given rather than
 * summed from CartProducts.
 */
using DealerPortal.Model.Contracts.Account;
using DealerPortal.Model.Contracts.ShoppingCart;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.ShoppingCart
{
    public class ViewCart:IViewCart
    {
        public List<CartDetails> CartProducts { get; set; }
       public decimal SubTotal { get; set; }
        public decimal Discount { get; set; }
        public decimal GrandTotal { get; set; }
    }
}
