/*
 * Repository for ProductCategory entities behind IProductCategoryRepository; its constructor
 * forwards the factory to RepositoryBase and does nothing more.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductCategoryRepository : RepositoryBase<ProductCategory>, IProductCategoryRepository
    {
        public ProductCategoryRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
        
    }


}
