/*
 * Repository for WishList entities behind IWishListRepository; all behavior comes from
 * RepositoryBase, which receives the factory.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class WishListRepository : RepositoryBase<WishList>, IWishListRepository
    {
        public WishListRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
