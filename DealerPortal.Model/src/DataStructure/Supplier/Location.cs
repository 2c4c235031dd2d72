/*
 * A supplier location with id, name, active and primary flags, and the part number and UPC code
 * kept there.
 */
using DealerPortal.Model.Contracts.Supplier;

namespace DealerPortal.Model.Datastructure.Supplier
{
    public class Location : ILocation
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public bool IsPrimary { get; set; }
        public string PartNo { get; set; }
        public string UpcCode { get; set; }
    }
}
