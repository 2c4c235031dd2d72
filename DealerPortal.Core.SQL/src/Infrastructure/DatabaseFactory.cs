/*
 * Creates the model context on the first Get call and returns that same instance on every later
 * call, then disposes it with the factory.
 */
using DealerPortal.Core.SQL.DataAccess;
namespace DealerPortal.Core.SQL.Infrastructure
{
    public class DatabaseFactory : Disposable, IDatabaseFactory
    {
        private DealerPortalModelEntities dataContext;

        public DealerPortalModelEntities Get()
        {
            return dataContext ?? (dataContext = new DealerPortalModelEntities());
        }

        protected override void DisposeCore()
        {
            // Skips disposal when Get was never called and no context exists.
            if (dataContext != null)
                dataContext.Dispose();
        }

    }

}
