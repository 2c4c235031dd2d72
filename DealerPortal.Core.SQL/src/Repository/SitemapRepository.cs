/*
 * Repository typed on string rather than an entity class; its constructor only forwards the
 * factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class SitemapRepository : RepositoryBase<string>, ISitemapRepository
    {
        public SitemapRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
