/*
 * Declares the buyer's checkout choices: address and ship type ids, card name, number, CVV and
 * expiry as text, express status, token and payer id, and notes.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface ICheckoutType
    {
        int ShippingAddressId { get; set; }
        int BillibgAddressId { get; set; }
        int ShipTypeId { get; set; }
        string cardNumber { get; set; }
        string CardName { get; set; }
        string CVV { get; set; }
        string Expiry { get; set; }
        string Status { get; set; }
        string Token { get; set; }
        string PayerId { get; set; }
        bool IsPaypalExpress { get; set; }
        string Notes { get; set; }
    }
}
