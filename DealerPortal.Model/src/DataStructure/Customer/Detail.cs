/*
 * Holds a customer's account record: id, email, guest and active flags, location strings, and
 * arrays of entity, role and group interfaces, which stay null until assigned.
 */
using DealerPortal.Model.Contracts.Customer;

namespace DealerPortal.Model.DataStructure.Customer
{
    public class Detail: IDetail
    {
        public int Id { get; set; }
        public string EmailId { get; set; }
        public bool IsGuest { get; set; }
        public string AccountNo { get; set; }
        public string DefaultLocation { get; set; }
        public string BackupLocation { get; set; }
        public bool IsActive { get; set; }
        public IEntity[] Entity { get; set; }
        public IRole[] Role { get; set; }
        public IGroup[] Group { get; set; }
        public string BranchLocation { get; set; }

    }
}
