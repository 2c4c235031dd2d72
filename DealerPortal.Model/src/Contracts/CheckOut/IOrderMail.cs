/*
 * Declares the values an order email is built from: customer and account details, site links, logo
 * and phone, store name, order number and date, addresses, totals, shipping and payment methods,
 * items, status, comments and shipment data. Every value except the customer order id is a string,
 * so totals and dates must be formatted before they are set.
 */
namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IOrderMail
    {
        string Email { get; set; }
        string WebUrl { get; set; }
        string LoginUrl { get; set; }
        string AccountUrl { get; set; }
        string AccountNo { get; set; }
        string Logo { get; set; }
        string Phone { get; set; }
        string Name { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string UserName { get; set; }
        string PasswordLink { get; set; }
        string UserPassword { get; set; }
        string StoreName { get; set; }
        string OrderId { get; set; }
        string OrderDate { get; set; }
        string OrderBillAddress { get; set; }
        string OrderShipAddress { get; set; }
        string OrderSubTotal { get; set; }
        string OrderDiscout { get; set; }
        string OrderTax { get; set; }
        string OrderShipTotal { get; set; }
        string OrderHandleTotal { get; set; }
        string OrderGrandTotal { get; set; }
        string PayShipMethod { get; set; }
        string ShippingMethod { get; set; }
        /// <summary>
        /// The order items are one string, so the item list is rendered before it is set here.
        /// </summary>
        string OrderItems { get; set; }
        string  Company {get;set;}
        string OrderStatus { get; set; }
        string OrderComments { get; set; }
        string ShipmentNo { get; set; }
        string ShipComments { get; set; }
        int? CustomerOrderId { get; set; }
        string PaymentType { get; set; }
        string PaymentCardType { get; set; }
    }
}
