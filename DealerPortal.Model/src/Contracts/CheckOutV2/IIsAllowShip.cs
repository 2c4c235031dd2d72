/*
 * Declares one flag telling whether shipping is allowed.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IIsAllowShip
    {
        bool IsAllowShipStaus { get; set; }
    }
}
