/*
 * Contract for an entity type: it carries a DataTypeId and an array of IEntityDataType values.
 */
namespace DealerPortal.Model.Contracts.Customer
{
    public  interface IEntityType
    {
        int EntityTypeId { get; set; }

        string Name { get; set; }

        int DataTypeId { get; set; }

        bool IsActive { get; set; }

        IEntityDataType[] DataTypeValues { get; set; }
    }
}
