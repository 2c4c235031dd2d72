/*
 * Repository for SalesRuleAction entities behind ISalesRuleActionsRepository; all behavior comes
 * from RepositoryBase, which receives the factory from its constructor.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;
using System.Data.Common;

namespace DealerPortal.Core.SQL.Repository
{
    public class SalesRuleActionsRepository : RepositoryBase<SalesRuleAction>, ISalesRuleActionsRepository
    {
        public SalesRuleActionsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {

        }
    }


}
