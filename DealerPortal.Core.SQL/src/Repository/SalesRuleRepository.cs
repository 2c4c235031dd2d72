/*
 * Repository for SalesRule entities behind ISalesRuleRepository; the constructor passes the
 * factory to RepositoryBase and nothing else.
 */
using DealerPortal.Core.SQL.Infrastructure;
using DealerPortal.Core.SQL.DataAccess;

namespace DealerPortal.Core.SQL.Repository
{
    public class SalesRuleRepository : RepositoryBase<SalesRule>, ISalesRuleRepository
    {
        public SalesRuleRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
