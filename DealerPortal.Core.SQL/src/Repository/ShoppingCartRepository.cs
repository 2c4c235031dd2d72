/*
 * Repository for ShoppingCart entities behind IShoppingCartRepository; the constructor forwards
 * the factory to RepositoryBase and nothing else.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ShoppingCartRepository : RepositoryBase<ShoppingCart>, IShoppingCartRepository
    {
        public ShoppingCartRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
