/*
 * Contract for a supplier: id, name and an enumerable of Location entries.
 */
using DealerPortal.Model.Datastructure.Supplier;

using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.Supplier
{
    public interface ISupplier
    {
        int Id { get; set; }

        string Name { get; set; }

        IEnumerable<Location> Locations { get; set; }
    }
}
