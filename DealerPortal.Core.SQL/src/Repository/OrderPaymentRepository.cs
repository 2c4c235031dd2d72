/*
 * Gives OrderPayment records a repository by handing the factory to RepositoryBase; it declares no
 * members of its own.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class OrderPaymentRepository : RepositoryBase<OrderPayment> , IOrderPaymentRepository
    {
        public OrderPaymentRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
