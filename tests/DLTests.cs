/*
 * Starts a Python Solr stub on a free loopback port once per test class, then tests DBManager
 * against stored procedures and SolrManager against that stub. SolrServerFixture picks the port,
 * finds the stub script, launches it and waits until it accepts connections. DLTests gets the
 * fixture through its constructor and builds the core URL from Port. IndexedLog maps properties to
 * the stub's fields so documents round-trip through AddRange and Query.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RenreBex.Common;
using RenreBex.DL;
using SolrNet;
using SolrNet.Attributes;
using SolrNet.Commands.Parameters;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Runs stubs/solr/solr.py on a free 127.0.0.1 port for the tests of one class.</summary>
    public class SolrServerFixture : IDisposable
    {
        private readonly Process process;

        public SolrServerFixture()
        {
            // Binding to port 0 lets the operating system choose an unused port; the listener is
            // stopped at once so the stub can bind the same number.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one directory at a time from the test output folder until it reaches the
            // folder holding the stub script.
            while (!File.Exists(Path.Combine(dir, "stubs", "solr", "solr.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            // The script path is quoted so a folder name with spaces stays one argument; the port
            // follows it.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "solr", "solr.py") + "\" " + Port) { UseShellExecute = false });

            // Up to 100 attempts 100 ms apart, about ten seconds in all; the first connection that
            // succeeds returns from the constructor.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("stubs/solr did not start on port " + Port);
        }

        public int Port { get; private set; }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            // Waiting after Kill means the process has ended before Dispose returns.
            process.WaitForExit();
        }
    }

    /// <summary>An import log entry as the search index holds it.</summary>
    public class IndexedLog
    {
        /// <summary>
        /// SolrUniqueKey marks UID as the document key; CreatedOn is nullable so a document saved
        /// without it reads back as null.
        /// </summary>
        [SolrUniqueKey(FieldName = "UID")]
        public string UniqueID { get; set; }

        [SolrField("ProcessID")]
        public string ProcessID { get; set; }

        [SolrField("RowIndex")]
        public int RowIndex { get; set; }

        [SolrField("CreatedOn")]
        public DateTime? CreatedOn { get; set; }
    }

    public class DLTests : IClassFixture<SolrServerFixture>
    {
        private readonly SolrServerFixture solr;

        public DLTests(SolrServerFixture solr)
        {
            this.solr = solr;
        }

        [Fact]
        public void DBManagerCallsAProcedureWithTrimmedKeysAndReturnsItsRows()
        {
            using (DBManager manager = new DBManager(Application.Web))
            {
                // The trailing space in the first key and the key the procedure does not declare
                // must not break the call; the first state row for country 234 is expected to be
                // California.
                Hashtable prms = new Hashtable { { "@CountryID ", 234 }, { "@NotDeclared", 9 } };
                DataSet ds = manager.ExecuteQuery("[masters].[GetStateByCountry]", prms);
                Assert.True(Utility.ValidateDataSet(ds));
                Assert.Equal("California", ds.Tables[0].Rows[0]["StateName"]);
                // Here the procedure name has no brackets and the parameter key is lower case, and
                // the call is still expected to work.
                Assert.Equal("United States", Utility.ToString(manager.ExecuteScalar("masters.GetCountryByID", new Hashtable { { "@countryid", 234 } })));
                manager.Dispose();
            }
        }

        [Fact]
        public void DBManagerPassesNullForDeclaredParametersTheCallerLeavesOut()
        {
            using (DBManager manager = new DBManager())
                Assert.False(Utility.ValidateDataSet(manager.ExecuteQuery("masters.GetStateByCountry", new Hashtable())));
        }

        [Fact]
        public void SolrManagerAddsDocumentsAndQueriesThemByFieldAndPage()
        {
            SolrManager<IndexedLog> manager = new SolrManager<IndexedLog>("http://127.0.0.1:" + solr.Port + "/solr/importlog");
            string processID = Guid.NewGuid().ToString();
            manager.AddRange(new[]
            {
                new IndexedLog { UniqueID = processID + "-1", ProcessID = processID, RowIndex = 1, CreatedOn = new DateTime(2026, 1, 2, 3, 4, 5) },
                new IndexedLog { UniqueID = processID + "-2", ProcessID = processID, RowIndex = 2 },
                new IndexedLog { UniqueID = "other-1", ProcessID = "other process", RowIndex = 7 }
            });

            SolrQueryResults<IndexedLog> results = null;
            // Rows = 1 with RowIndex descending returns only the highest-indexed match, "-2",
            // while NumFound still counts both documents of this process; "other-1" is left out by
            // the field query.
            IndexedLog[] found = manager.Query(ref results, new SolrQueryByField("ProcessID", processID), null,
                new QueryOptions { Rows = 1, OrderBy = new[] { SortOrder.Parse("RowIndex desc") } });
            Assert.Equal(2, results.NumFound);
            Assert.Equal(processID + "-2", Assert.Single(found).UniqueID);

            found = manager.Query(ref results, new SolrQueryByField("ProcessID", "other process"));
            Assert.Equal(7, Assert.Single(found).RowIndex);
            // A null field query plus a raw query string finds the document by its key, and its
            // CreatedOn must come back unchanged.
            found = manager.Query(ref results, null, "UID:" + processID + "-1");
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), Assert.Single(found).CreatedOn);
        }
    }
}
