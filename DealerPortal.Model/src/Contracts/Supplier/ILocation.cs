/*
 * Contract for a supplier location: id, name, part number, UPC code and primary and active flags.
 */
namespace DealerPortal.Model.Contracts.Supplier
{
    public interface ILocation
    {
        int Id { get; set; }

        string Name { get; set; }

        string PartNo { get; set; }

        string UpcCode { get; set; }

        bool IsPrimary { get; set; }

        bool IsActive { get; set; }
    }
}
