/*
 * Ties OrderTracking to RepositoryBase and IOrderTrackingRepository; only the factory is
 * forwarded, with no members of its own.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class OrderTrackingRepository : RepositoryBase<OrderTracking> , IOrderTrackingRepository
    {
        public OrderTrackingRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
