/*
 * Repository typed on the GetProductRules_Result row type behind IProductRuleRepository; it only
 * forwards the factory to its base.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductRuleRepository : RepositoryBase<GetProductRules_Result>, IProductRuleRepository
    {
        public ProductRuleRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
        
    }
}
