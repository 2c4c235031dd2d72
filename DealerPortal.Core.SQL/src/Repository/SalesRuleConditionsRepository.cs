/*
 * Repository for SalesRuleCondition entities behind ISalesRuleConditionsRepository; it declares
 * nothing beyond passing the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;


namespace DealerPortal.Core.SQL.Repository
{
    public class SalesRuleConditionsRepository : RepositoryBase<SalesRuleCondition>, ISalesRuleConditionsRepository
    {
        public SalesRuleConditionsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
