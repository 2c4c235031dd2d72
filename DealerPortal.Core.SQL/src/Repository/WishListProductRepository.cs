/*
 * Repository for WishListProduct entities behind IWishListProductRepository; it adds no members
 * and only forwards the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class WishListProductRepository : RepositoryBase<WishListProduct>, IWishListProductRepository
    {
        public WishListProductRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
