/*
 * Repository typed on ProductReferencefortab, which comes from the Model.Datastructure.Product
 * namespace rather than DataAccess; it only forwards the factory.
 */
using DealerPortal.Core.SQL.Infrastructure;
using DealerPortal.Model.Datastructure.Product;


namespace DealerPortal.Core.SQL.Repository
{
    public class ProductReferenceRepository : RepositoryBase<ProductReferencefortab>, IProductReferenceRepository
    {
        public ProductReferenceRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {

        }
    }
}
