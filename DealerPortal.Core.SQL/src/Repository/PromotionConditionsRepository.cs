/*
 * Repository for PromotionCondition entities behind IPromotionConditionsRepository; the
 * constructor forwards the factory and no other members exist.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class PromotionConditionsRepository : RepositoryBase<PromotionCondition>, IPromotionConditionsRepository
    {
        public PromotionConditionsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }


}
