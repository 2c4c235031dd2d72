/*
 * Repository for OrderLog rows that only passes the factory to RepositoryBase, which supplies
 * every data operation.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class OrderLogRepository : RepositoryBase<OrderLog> , IOrderLogRepository
    {
        public OrderLogRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
