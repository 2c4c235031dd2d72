/*
 * Repository for ShipProviderSetting behind IShipProviderSettingRepository;
 * ShipProviderSettingsRepository below uses the same entity type through a different interface.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;
using System.Data.Common;

namespace DealerPortal.Core.SQL.Repository
{
    public class ShipProviderSettingRepository: RepositoryBase<ShipProviderSetting>, IShipProviderSettingRepository
    {
        public ShipProviderSettingRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
