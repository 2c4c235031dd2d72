/*
 * Repository for PaymentMethod entities that forwards the factory to RepositoryBase and declares
 * nothing else.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class PaymentMethodsRepository : RepositoryBase<PaymentMethod>, IPaymentMethodsRepository
    {
        public PaymentMethodsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
