/*
 * Repository for OrderReferenceCoupon entities, exposed through IOrderReferenceCouponsRepository;
 * its constructor only forwards the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class OrderReferenceCouponsRepository : RepositoryBase<OrderReferenceCoupon> , IOrderReferenceCouponsRepository
    {
        public OrderReferenceCouponsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
