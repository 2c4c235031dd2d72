/*
 * One customer entity value with its type id, an active flag and an array of its entity types.
 */
using DealerPortal.Model.Contracts.Customer;

namespace DealerPortal.Model.DataStructure.Customer
{
    public class Entity: IEntity
    {
        public int TypeId { get; set; }
        public string Value { get; set; }
        public bool IsActive { get; set; }
        public IEntityType[] EntityType { get; set; }
    }
}
