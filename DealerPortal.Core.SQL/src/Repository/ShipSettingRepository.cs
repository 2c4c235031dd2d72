/*
 * Repository typed on the GetShipSetting_Result row type behind IShipSettingRepository; it hands
 * the factory to RepositoryBase and adds nothing.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ShipSettingRepository : RepositoryBase<GetShipSetting_Result>, IShipSettingRepository
    {
        public ShipSettingRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
