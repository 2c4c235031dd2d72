/*
 * Repository for ProductUOM entities, exposed as IProductUomRepository; it passes the factory to
 * RepositoryBase and adds nothing.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductUomRepository : RepositoryBase<ProductUOM>, IProductUomRepository
    {
        public ProductUomRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }


    }
}
