/*
 * Repository for SalesRuleType entities behind ISalesRuleTypeRepository; it only forwards the
 * factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class SalesRuleTypeRepository :RepositoryBase<SalesRuleType>, ISalesRuleTypeRepository
    {
        public SalesRuleTypeRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
