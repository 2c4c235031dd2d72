/*
 * Repository for ProductInventory entities behind IProductInventoryRepository; it adds nothing and
 * passes the factory to its base.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductInventoryRepository : RepositoryBase<ProductInventory>, IProductInventoryRepository
    {
        public ProductInventoryRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
