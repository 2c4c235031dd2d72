/*
 * Repository for ShipProviderSettingType entities behind IShipProviderSettingTypeRepository; its
 * constructor forwards the factory and no other members exist.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ShipProviderSettingTypeRepository: RepositoryBase<ShipProviderSettingType>, IShipProviderSettingTypeRepository
    {
        public ShipProviderSettingTypeRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
