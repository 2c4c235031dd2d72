/*
 * Repository whose entity type is written as DataAccess.CM; it adds no members and passes the
 * factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class StaticPageRepository : RepositoryBase<DataAccess.CM>, IStaticPageRepository
    {
        public StaticPageRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
