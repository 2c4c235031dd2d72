/*
 * A named data type with an id and active flag, listed by EntityType.DataTypeValues.
 */
using DealerPortal.Model.Contracts.Customer;

namespace DealerPortal.Model.DataStructure.Customer
{
    public class EntityDataType: IEntityDataType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
