/*
 * Contract for a customer group: Id, Name and an IsActive flag.
 */
namespace DealerPortal.Model.Contracts.Customer
{
    public  interface IGroup
    {

        int Id { get; set; }

        string Name { get; set; }

        bool IsActive { get; set; }

    }
}
