/*
 * Repository for SalesRuleConditionValue entities behind ISalesRuleConditionValuesRepository; its
 * constructor forwards the factory to RepositoryBase and nothing more.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class SalesRuleConditionValuesRepository : RepositoryBase<SalesRuleConditionValue>, ISalesRuleConditionValuesRepository
    {
        public SalesRuleConditionValuesRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
