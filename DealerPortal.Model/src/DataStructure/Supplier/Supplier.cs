/*
 * A supplier with id and name and its Location entries, which stay null until assigned.
 */
using DealerPortal.Model.Contracts.Supplier;
using System.Collections.Generic;

namespace DealerPortal.Model.Datastructure.Supplier
{
    public class Supplier : ISupplier
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public IEnumerable<Location> Locations { get; set; }
    }
}
