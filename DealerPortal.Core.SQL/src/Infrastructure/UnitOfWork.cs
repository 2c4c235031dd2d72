/*
 * Saves pending changes through a context fetched lazily from the factory; since that factory
 * returns one context per instance, anything else using it shares what Commit saves.
 */
using DealerPortal.Core.SQL.DataAccess;

namespace DealerPortal.Core.SQL.Infrastructure
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly IDatabaseFactory databaseFactory;

        private DealerPortalModelEntities dataContext;

        public UnitOfWork(IDatabaseFactory databaseFactory)
        {
            this.databaseFactory = databaseFactory;
        }

        protected DealerPortalModelEntities DataContext
        {
            // The factory still owns this context and disposes it, so this class never does.
            get { return dataContext ?? (dataContext = databaseFactory.Get()); }
        }

        public void Commit()
        {
            DataContext.SaveChanges();
        }
    }

}
