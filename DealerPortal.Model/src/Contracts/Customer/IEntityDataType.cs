/*
 * Contract for a data type entry: Id, Name and an IsActive flag.
 */
namespace DealerPortal.Model.Contracts.Customer
{
    public  interface IEntityDataType
    {
        int Id { get; set; }

        string Name { get; set; }

        bool IsActive { get; set; }
    }
}
