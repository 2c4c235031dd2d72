/*
 * Contract for a typed entity value holding an active flag and an array of IEntityType.
 */
namespace DealerPortal.Model.Contracts.Customer
{
    public  interface IEntity
    {
        int TypeId { get; set; }

        string Value { get; set; }

        bool IsActive { get; set; }

        /// <summary>
        /// Each IEntityType in turn holds its own IEntityDataType array.
        /// </summary>
        IEntityType[] EntityType { get; set; }
    }
}
