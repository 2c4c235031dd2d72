/*
 * Contract for a customer account: identity and email, guest and active flags, account number and
 * location strings. It holds arrays of the Entity, Role and Group contracts, all typed as
 * interfaces.
 */
namespace DealerPortal.Model.Contracts.Customer
{
    public interface IDetail
    {
        int Id { get; set; }

        string EmailId { get; set; }

        bool IsGuest { get; set; }

        string AccountNo { get; set; }

        string DefaultLocation { get; set; }

        string BackupLocation { get; set; }

        bool IsActive { get; set; }

        /// <summary>
        /// The arrays are interface-typed, so implementers may supply any IEntity, IRole or IGroup
        /// implementation.
        /// </summary>
        IEntity[] Entity { get; set; }

        IRole[] Role { get; set; }

        IGroup[] Group { get; set; }

        string BranchLocation { get; set; }
    }
}
