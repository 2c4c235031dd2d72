/*
 * Declares one quoted shipping option: method, service, ship and handling amounts, and ship type.
 */
namespace DealerPortal.Model.Contracts.CheckOut
{
    public interface IShippingAmount
    {
        int MethodID { get; set; }

        string Service { get; set; }

        decimal ShipAmount { get; set; }

        decimal HandlingAmount { get; set; }

        int ShipType { get; set; }
    }
}
