/*
 * Repository for SalesRuleReferenceCustomerGroup entities behind
 * ISalesRuleReferenceCustomerGroupRepository; it adds no members and forwards the factory to its
 * base class.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class SalesRuleReferenceCustomerGroupRepository : RepositoryBase<SalesRuleReferenceCustomerGroup>, ISalesRuleReferenceCustomerGroupRepository
    {
        public SalesRuleReferenceCustomerGroupRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
