/*
 * Declares a placed order: website, customer and order ids, status and purchase time, payment card
 * type and number, ship and bill address ids with their address models, shipping and payment types
 * by id and name, the money totals, the ordered products, a tracking id and an optional customer
 * order id.
 */
using System;
using System.Collections.Generic;


namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IOrderModel
    {
        int WebsiteID { get; set; }

        int CustomerID { get; set; }

        int OrderID { get; set; }       

        string Status { get; set; }

        DateTime PurchasedOn { get; set; }

        String PaymentCardtype { get; set; }

        String PaymentCardNumber { get; set; }

        int ShipAddressId { get; set; }

        int BilladdressId { get; set; }

        int ShippingTypeId { get; set; }

        int PaymentTypeId { get; set; }

        String Shippingtype { get; set; }

        String PaymentType { get; set; }

        decimal SubTotal { get; set; }

        decimal Tax { get; set; }

        decimal Discount { get; set; }

        decimal ShippingCharge { get; set; }

        decimal HandlingCharge { get; set; }

        decimal GrandTotal { get; set; }

        Datastructure.CheckOutV2.AddressModel ShipToAddress { get; set; }

        Datastructure.CheckOutV2.AddressModel BillToAddress { get; set; }        

        List<Datastructure.CheckOutV2.OrderProducts> OrderProducts { get; set; }

        String TrackingId { get; set; }

        int? CustomerOrderId { get; set; }
    }
}
