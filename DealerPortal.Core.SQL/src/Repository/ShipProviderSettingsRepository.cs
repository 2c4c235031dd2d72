/*
 * Second repository over ShipProviderSetting, exposed as IShipProviderSettingsRepository; like
 * ShipProviderSettingRepository it only forwards the factory.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ShipProviderSettingsRepository : RepositoryBase<ShipProviderSetting>, IShipProviderSettingsRepository
    {
        public ShipProviderSettingsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
