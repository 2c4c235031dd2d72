/*
 * Repository for Status, the type Catalog links through Status1; its constructor only forwards the
 * factory.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class StatusRepository : RepositoryBase<Status>, IStatusRepository
    {
        public StatusRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
