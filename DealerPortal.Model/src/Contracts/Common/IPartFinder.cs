/*
 * Contract pairing a DropDownName with the Value chosen in that dropdown.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface IPartFinder
    {
        string DropDownName { get; set; }
        string Value { get; set; }
    }
}
