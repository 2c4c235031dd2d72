/*
 * Declares a single flag marking a custom shipping type.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IShipType
    {
        bool IsCustomShip { get; set; }
    }
}
