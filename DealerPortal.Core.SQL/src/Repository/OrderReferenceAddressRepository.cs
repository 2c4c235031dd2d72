/*
 * Repository over OrderReferenceAddress that adds nothing beyond its base; the factory it receives
 * goes straight to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class OrderReferenceAddressRepository : RepositoryBase<OrderReferenceAddress> , IOrderReferenceAddressRepository
    {
        public OrderReferenceAddressRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
