/*
 * Repository for ProductAttributesValue entities, exposed as IProductAttributeRepository; only the
 * factory is passed to its base.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductAttributeRepository : RepositoryBase<ProductAttributesValue>, IProductAttributeRepository
    {
        public ProductAttributeRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
