/*
 * Repository for Order entities; the constructor passes the factory to RepositoryBase and nothing
 * else is declared.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class OrderRepository : RepositoryBase<Order> , IOrderRepository
    {
        public OrderRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
