/*
 * Repository for SiteSettingEntity entities behind ISiteSettingsEntityRepository; it adds nothing
 * and only passes the factory to its base.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class SiteSettingsEntityRepository : RepositoryBase<SiteSettingEntity>, ISiteSettingsEntityRepository
    {
        public SiteSettingsEntityRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
