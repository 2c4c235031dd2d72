/*
 * Repository typed on PaymentDetails behind IPaymentDetailRepository; its constructor just passes
 * the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class PaymentDetailRepository :  RepositoryBase<PaymentDetails>, IPaymentDetailRepository
    {
        public PaymentDetailRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
