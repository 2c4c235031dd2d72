/*
 * Repository for StoreFrontInventory entities, exposed through IStoreFrontInventory; it declares
 * nothing beyond handing the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class StoreFrontInventoryRepository : RepositoryBase<StoreFrontInventory>, IStoreFrontInventory
    {
        public StoreFrontInventoryRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
