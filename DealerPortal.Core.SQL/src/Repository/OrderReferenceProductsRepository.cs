/*
 * Repository for OrderReferenceProduct entities behind IOrderReferenceProductsRepository; it adds
 * no members and forwards the factory to its base.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class OrderReferenceProductsRepository : RepositoryBase<OrderReferenceProduct> , IOrderReferenceProductsRepository
    {
        public OrderReferenceProductsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
