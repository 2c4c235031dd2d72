/*
 * Repository typed on the GetProductDetails_Result row type; it has no members and forwards the
 * factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;


namespace DealerPortal.Core.SQL.Repository
{
    public class ProductDetailsRepository:RepositoryBase<GetProductDetails_Result>, IProductDetailsRepository
    {
        public ProductDetailsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
        
    }
}
