/*
 * Repository for SalesRuleActionsType entities behind ISalesRuleActionsTypeRepository; it adds no
 * members and only hands the factory to its base.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class SalesRuleActionsTypeRepository : RepositoryBase<SalesRuleActionsType>, ISalesRuleActionsTypeRepository
    {
        public SalesRuleActionsTypeRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
