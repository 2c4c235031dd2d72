/*
 * Repository for Storefront entities behind IStoreFrontRepository; the constructor forwards the
 * factory to RepositoryBase and adds nothing.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{

    public class StoreFrontRepository : RepositoryBase<Storefront>, IStoreFrontRepository
    {
        public StoreFrontRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
