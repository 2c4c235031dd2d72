/*
 * Describes an entity type by id and name, points at a data type through DataTypeId, and lists its
 * DataTypeValues.
 */
using DealerPortal.Model.Contracts.Customer;

namespace DealerPortal.Model.DataStructure.Customer
{
    public class EntityType: IEntityType
    {
        public int EntityTypeId { get; set; }
        public string Name { get; set; }
        public int DataTypeId { get; set; }
        public bool IsActive { get; set; }
        public IEntityDataType[] DataTypeValues { get; set; }
    }
}
