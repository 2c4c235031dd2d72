/*
 * Repository for Product entities; the constructor forwards the factory to RepositoryBase and
 * nothing else is added.
 */
using DealerPortal.Core.SQL.Infrastructure;
using DealerPortal.Core.SQL.DataAccess;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductRepository : RepositoryBase<Product>, IProductRepository
    {
        public ProductRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {

        }
    }


}
