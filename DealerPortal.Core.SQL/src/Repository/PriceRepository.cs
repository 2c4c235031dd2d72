/*
 * Repository typed on the GetPrice_Result row type; it adds no members and hands the factory to
 * RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class PriceRepository : RepositoryBase<GetPrice_Result>, IPriceRepository
    {
        public PriceRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
        
    }
}
