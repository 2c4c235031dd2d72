/*
 * Declares an order result summary: its product lines and the subtotal, tax, discount, shipping,
 * handling and grand total amounts.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IOrderSuccessResult
    {
        List<Datastructure.CheckOutV2.OrderProducts> OrderProducts { get; set; }

        decimal SubTotal { get; set; }

        decimal Tax { get; set; }

        decimal Discount { get; set; }

        decimal ShippingCharge { get; set; }

        decimal HandlingCharge { get; set; }

        decimal GrandTotal { get; set; }
    }
}
