/*
 * Manages Solr documents of type T. Its constructor registers a POST-reading connection with
 * SolrNet's Startup, and later calls get their operations from the service locator. The
 * parameterless constructor reads the URL from the "solrUrlImportLog" setting, and Instances
 * lazily keeps one manager for each T. A manager must be constructed before its methods are used,
 * because they resolve ISolrOperations through ServiceLocator, which Startup.Init fills. Writes
 * commit at once, and failures are logged and rethrown.
 */
namespace RenreBex.DL
{
    #region Namespace

    using RenreBex.Common;
    using CommonServiceLocator;
    using SolrNet;
    using SolrNet.Commands.Parameters;
    using SolrNet.Impl;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;

    #endregion
    public class SolrManager<T> : IDisposable
    {
        #region Private Variables

        /// <summary>
        /// Static fields belong to each closed generic type, so this setting is read once for each
        /// T.
        /// </summary>
        private static readonly string solrURL = ConfigurationManager.AppSettings["solrUrlImportLog"];
        /// <summary>
        /// There is one cached manager for each T, not one shared across all document types.
        /// </summary>
        private static SolrManager<T> _instances;
        private ISolrConnection conn = null;

        #endregion

        #region Constructor

        public SolrManager() : this(solrURL)
        {

        }

        public SolrManager(string connUrl)
        {
            conn = new SolrConnection(connUrl);
            // Registering the wrapper sends later reads for T as POST form requests, while writes
            // pass through the plain SolrConnection.
            Startup.Init<T>(new PostSolrConnection(conn, connUrl));
        }

        #endregion

        #region Public Property
        public static SolrManager<T> Instances
        {
            get
            {
                // The first access builds the manager from the configured URL, which also performs
                // the Startup registration for T.
                if (_instances == null)
                {
                    _instances = new SolrManager<T>();
                }
                return _instances;
            }
        }

        #endregion

        /// <summary>
        /// Insert Solr Document.
        /// </summary>
        /// <param name="arrImportLogSolr">Documents to insert.</param>
        public void AddRange(T[] arrImportLogSolr)
        {
            var solr = ServiceLocator.Current.GetInstance<ISolrOperations<T>>();
            try
            {
                // Each call adds the documents, commits them so they become searchable, then
                // optimizes (merges) the index.
                solr.AddRange(arrImportLogSolr);
                solr.Commit();
                solr.Optimize();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        /// <summary>
        /// Through the ref parameter the caller receives the full SolrQueryResults, including
        /// metadata such as NumFound, while the return value holds only the documents.
        /// </summary>
        public TResult[] Query<TResult>(ref SolrQueryResults<TResult> queryResult,
            ISolrQuery iSolrQuery = null,
            string query = null,
            QueryOptions options = null,
            ICollection<SortOrder> orders = null)
        {
            // Operations are resolved for TResult, not T, so TResult needs its own Startup
            // registration.
            var ops = ServiceLocator.Current.GetInstance<ISolrOperations<TResult>>();
            TResult[] arrQueryResult = null;
            // A text query wins over iSolrQuery, and options win over orders. Passing query "*:*"
            // together with both options and orders runs Query("*:*", options) and ignores the
            // orders. With neither kind of query, the method returns null and leaves queryResult
            // untouched.
            if (!string.IsNullOrEmpty(query))
            {
                if (options != null)
                {
                    queryResult = ops.Query(query, options);
                    arrQueryResult = queryResult.ToArray();
                }
                else if (orders != null)
                {
                    queryResult = ops.Query(query, orders);
                    arrQueryResult = queryResult.ToArray();
                }
                else
                {
                    queryResult = ops.Query(query);
                    arrQueryResult = queryResult.ToArray();
                }
            }
            else if (iSolrQuery != null)
            {
                if (options != null)
                {
                    queryResult = ops.Query(iSolrQuery, options);
                    arrQueryResult = queryResult.ToArray();
                }
                else if (orders != null)
                {
                    queryResult = ops.Query(iSolrQuery, orders);
                    arrQueryResult = queryResult.ToArray();
                }
                else
                {
                    queryResult = ops.Query(iSolrQuery);
                    arrQueryResult = queryResult.ToArray();
                }
            }

            return arrQueryResult;
        }

        public void UpdateSolrField<TDocument>(string fieldName, string uniqueID, object value)
        {
            ISolrOperations<TDocument> solr = ServiceLocator.Current.GetInstance<ISolrOperations<TDocument>>();
            try
            {
                // A null value becomes an empty string through Convert.ToString. The Set update
                // replaces the field on the document whose unique key is uniqueID.
                solr.AtomicUpdate(uniqueID, new[] { new AtomicUpdateSpec(fieldName, AtomicUpdateType.Set, Convert.ToString(value)) });
                solr.Commit();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex);
                throw;
            }
        }

        public void Dispose()
        {
            if (conn != null)
            {
                // Dispose only drops the reference, and the connection object itself is left as it
                // was.
                conn = null;
            }
        }
    }
}
