/*
 * Contract for a customer role: Id, Name and an IsActive flag.
 */
namespace DealerPortal.Model.Contracts.Customer
{
    public  interface IRole
    {
        int Id { get; set; }

        string Name { get; set; }

        bool IsActive { get; set; }

    }
}
