/*
 * Repository typed on the SaveQuoteOrderHistory_Result row type behind
 * ISaveOrderHistoryRepository; it only passes the factory to its base.
 */
using DealerPortal.Core.SQL.DataAccess;
using DealerPortal.Core.SQL.Infrastructure;
namespace DealerPortal.Core.SQL.Repository
{
    public class SaveOrderHistoryRepository:RepositoryBase<SaveQuoteOrderHistory_Result>,ISaveOrderHistoryRepository
    {
        public SaveOrderHistoryRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
