/*
 * Repository for SolrSearchSetting entities behind ISolrSearchSettingRespository; it declares no
 * members and forwards the factory to RepositoryBase.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class SolrSearchSettingRespository:RepositoryBase<SolrSearchSetting>, ISolrSearchSettingRespository
    {
        public SolrSearchSettingRespository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
