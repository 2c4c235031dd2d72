/*
 * Declares one setting of a shipping method: name, value, enum value and ship type id.
 */
namespace DealerPortal.Model.Contracts.CheckOutV2
{
    public interface IShippingMethodConfiguration
    {
        long Id { get; set; }

        string Name { get; set; }

        string Value { get; set; }

        string Enumvalue { get; set; }

        int ShipTypeId { get; set; }
    }
}
