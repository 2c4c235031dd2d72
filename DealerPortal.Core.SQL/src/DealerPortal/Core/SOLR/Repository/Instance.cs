/*
 * Starts Solr for a document type only when nothing is set up for it yet. Start asks the shared
 * service container for every registered ISolrOperations of that type. It calls Startup.Init with
 * the given URL only when that lookup comes back empty.
 */
using DealerPortal.Core.SOLR.Infrastructure;
using Microsoft.Practices.ServiceLocation;
using SolrNet;
using System.Linq;

namespace DealerPortal.Core.SOLR.Repository
{
    /// <summary>
    /// SolrProduct is a type parameter here, not a concrete class. It selects which ISolrOperations
    /// registration is looked up.
    /// </summary>
    public class Instance<SolrProduct> : IInstance<SolrProduct>
    {
        public void Start(string url)
        {            
            // The cast needs Startup.Container to be a ServiceLocatorImplBase; any other type
            // throws InvalidCastException here.
            var items = ((ServiceLocatorImplBase)Startup.Container).GetAllInstances(typeof(ISolrOperations<SolrProduct>));

            // If a registration already exists, the url argument is ignored and nothing is set up
            // again.
            if (items.Count() == 0)
            {
                Startup.Init<SolrProduct>(url);
            }
        }
    }
}
