/*
 * Repository for ProductMultiAttributeValue, the type Attribute also collects; its constructor
 * only hands the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductMultiValueRepository : RepositoryBase<ProductMultiAttributeValue>, IProductMultiValueRepository
    {
        public ProductMultiValueRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
