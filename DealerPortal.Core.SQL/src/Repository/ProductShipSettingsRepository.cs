/*
 * Repository for ProductShipSetting entities behind IProductShipSettingsRepository; it declares no
 * members beyond the factory-forwarding constructor.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;

namespace DealerPortal.Core.SQL.Repository
{
    public class ProductShipSettingsRepository : RepositoryBase<ProductShipSetting>, IProductShipSettingsRepository
    {
        public ProductShipSettingsRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
