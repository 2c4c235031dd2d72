// Stand-in for SolrNet (not served here): registration of connections and operations.
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using SolrNet.Impl;
using SolrNet.Utils;

namespace SolrNet
{
    /// <summary>
    /// Init&lt;T&gt; registers the connection and an ISolrOperations&lt;T&gt; over it in Container, which
    /// is also ServiceLocator.Current, so callers resolve them with ServiceLocator.Current.GetInstance.
    /// </summary>
    public static class Startup
    {
        public static readonly Container Container = new Container();

        static Startup()
        {
            ServiceLocator.SetLocatorProvider(() => Container);
        }

        /// <summary>A second Init for the same T replaces its operations; the first connection registered stays the default one.</summary>
        public static void Init<T>(ISolrConnection connection)
        {
            Container.Add(typeof(ISolrConnection), connection);
            Container.Replace(typeof(ISolrOperations<T>), new SolrServer<T>(connection));
        }
    }
}

namespace SolrNet.Utils
{
    /// <summary>The service locator Startup fills: one list of instances per service type.</summary>
    public class Container : ServiceLocatorImplBase
    {
        private readonly Dictionary<Type, List<object>> components = new Dictionary<Type, List<object>>();

        public void Add(Type serviceType, object instance)
        {
            lock (components)
            {
                if (!components.ContainsKey(serviceType))
                    components[serviceType] = new List<object>();
                components[serviceType].Add(instance);
            }
        }

        public void Replace(Type serviceType, object instance)
        {
            lock (components)
                components[serviceType] = new List<object> { instance };
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            lock (components)
            {
                List<object> instances;
                if (components.TryGetValue(serviceType, out instances) && instances.Count > 0)
                    return instances[0];
            }
            throw new InvalidOperationException("Nothing is registered for " + serviceType + "; call Startup.Init first.");
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            lock (components)
            {
                List<object> instances;
                return components.TryGetValue(serviceType, out instances) ? instances.ToArray() : new object[0];
            }
        }
    }
}
