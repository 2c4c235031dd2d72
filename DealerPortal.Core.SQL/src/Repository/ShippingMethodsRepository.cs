/*
 * Repository for ShippingMethods entities behind IShippingMethodsRepository; it declares no
 * members beyond forwarding the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ShippingMethodsRepository : RepositoryBase<ShippingMethods>, IShippingMethodsRepository
    {
        public ShippingMethodsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
