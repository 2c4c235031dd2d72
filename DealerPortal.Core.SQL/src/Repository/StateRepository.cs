/*
 * Repository for State entities behind IStateRepository; it only forwards the factory to
 * RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class StateRepository : RepositoryBase<State>, IStateRepository
    {
        public StateRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
