/*
 * Integration tests for importing sheet rows, the import log kept in the database, DynamoDB and
 * Solr, restoring imports, Solr re-indexing, and exporting categories to a file.
 * ImportLogServersFixture runs once per test class. It starts a stub Solr server and moto's
 * DynamoDB server on loopback ports, creates the Import_log table, and points the host's
 * appSettings at both by writing into the configuration object Mono keeps in memory. The tests
 * then call the admin service. Import sends one row with two category levels, a product, an
 * attribute value and a supplier, and returns the log entries; SaveLog stores them; SolrLog and
 * Process read them back. The re-index tests turn SolrEnable on only inside try/finally, so other
 * tests see it off.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RenreBex.BO;
using SolrNet;
using SolrNet.Impl;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// The servers of the import log for the tests of one class, each on a free 127.0.0.1 port: stubs/solr
    /// (appSetting solrUrlImportLog, and solrUrl on the same server, as start.sh gives them) and moto's server
    /// with the DynamoDB table Import_log (appSetting AWSServiceURL). moto's server imports flask_cors:
    /// Debian's package, on PYTHONPATH alone.
    /// </summary>
    public class ImportLogServersFixture : IDisposable
    {
        /// <summary>
        /// The stub Solr server starts when the fixture is built and is disposed last in Dispose.
        /// </summary>
        private readonly SolrServerFixture solr = new SolrServerFixture();
        private readonly Process moto;
        /// <summary>
        /// lib is a temporary directory for this process, used as moto's PYTHONPATH and deleted in
        /// Dispose.
        /// </summary>
        private readonly string motoUrl, lib;
        /// <summary>
        /// The configuration object Mono keeps; the constructor takes it once and Set changes it
        /// later.
        /// </summary>
        private readonly Configuration config;
        public readonly string SolrUrl;

        public ImportLogServersFixture()
        {
            // Binding to port 0 lets the OS choose a free port. The listener is stopped at once so
            // that moto can bind to that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            motoUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The process id in the directory name keeps separate test processes from sharing the
            // directory.
            lib = Path.Combine(Path.GetTempPath(), "renrebex-pylib-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(Path.Combine(lib, "flask_cors"));
            // Copying with overwrite set replaces any files already in the directory instead of
            // throwing.
            foreach (string file in Directory.GetFiles("/usr/lib/python3/dist-packages/flask_cors", "*.py"))
                File.Copy(file, Path.Combine(lib, "flask_cors", Path.GetFileName(file)), true);
            // The port is parsed back out of motoUrl, so moto listens where the listener found a
            // free port.
            ProcessStartInfo start = new ProcessStartInfo("python3", "-m moto.server -H 127.0.0.1 -p " + new Uri(motoUrl).Port)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["PYTHONPATH"] = lib;
            moto = Process.Start(start);
            // Its request log is read and dropped.
            moto.BeginOutputReadLine();
            // Reading both redirected streams asynchronously keeps their pipes from filling up and
            // stalling moto.
            moto.BeginErrorReadLine();
            // Creating the table also serves as the readiness check. A WebException means moto is
            // not listening yet, so the loop sleeps 100 ms and tries again. After 150 failed tries
            // the next WebException is not caught, and the fixture fails.
            for (int i = 0; ; i++)
            {
                try
                {
                    // Import_log is keyed by ProcessID as hash key and UID as range key, both
                    // strings. The first test's Query uses ProcessID alone.
                    Dynamo("CreateTable", "{\"TableName\":\"Import_log\",\"BillingMode\":\"PAY_PER_REQUEST\",\"KeySchema\":[{\"AttributeName\":\"ProcessID\",\"KeyType\":\"HASH\"},"
                        + "{\"AttributeName\":\"UID\",\"KeyType\":\"RANGE\"}],\"AttributeDefinitions\":[{\"AttributeName\":\"ProcessID\",\"AttributeType\":\"S\"},"
                        + "{\"AttributeName\":\"UID\",\"AttributeType\":\"S\"}]}");
                    // Leaving the loop on the first successful CreateTable means the table is
                    // created only once per fixture.
                    break;
                }
                catch (WebException) when (i < 150)
                {
                    Thread.Sleep(100);
                }
            }
            // Mono reads App.config once (at the first setting read) and RefreshSection does not read it
            // again: the two settings that App.config holds empty are set in the configuration Mono keeps.
            ConfigurationManager.AppSettings.Get("AWSServiceURL");
            // Reflection reads Mono's non-public configSystem field and its cfg field to reach the
            // loaded Configuration object; the AppSettings read above makes sure it is loaded
            // first.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            config = (Configuration)system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
            // AWSServiceURL and solrUrlImportLog are present in App.config, so their values are
            // assigned directly. solrUrl goes through Set, which adds the key if it is missing.
            config.AppSettings.Settings["AWSServiceURL"].Value = motoUrl;
            // SolrUrl ends in /solr/; the import log uses its ImportLog core, and solrUrl is given
            // the base URL.
            SolrUrl = "http://127.0.0.1:" + solr.Port + "/solr/";
            config.AppSettings.Settings["solrUrlImportLog"].Value = SolrUrl + "ImportLog";
            Set("solrUrl", SolrUrl);
        }

        /// <summary>Sets an appSetting in the configuration Mono keeps.</summary>
        public void Set(string key, string value)
        {
            // Adding a missing key or updating an existing one in place lets tests switch keys
            // such as SolrEnable whether or not App.config defines them.
            if (config.AppSettings.Settings[key] == null)
                config.AppSettings.Settings.Add(key, value);
            else
                config.AppSettings.Settings[key].Value = value;
        }

        /// <summary>Calls a DynamoDB action of moto's server; its JSON reply.</summary>
        public string Dynamo(string action, string json)
        {
            using (WebClient client = new WebClient())
            {
                // The DynamoDB JSON protocol picks the operation from the X-Amz-Target header and
                // expects the amz-json content type. An Authorization header in AWS4 form is sent
                // with each request.
                client.Headers["X-Amz-Target"] = "DynamoDB_20120810." + action;
                client.Headers[HttpRequestHeader.ContentType] = "application/x-amz-json-1.0";
                client.Headers[HttpRequestHeader.Authorization] = "AWS4-HMAC-SHA256 Credential=local/20200101/us-east-1/dynamodb/aws4_request, SignedHeaders=host, Signature=0";
                // UploadString posts the JSON and returns the reply body. A failed connection or
                // an error status raises WebException, which the constructor's retry loop catches.
                return client.UploadString(motoUrl + "/", json);
            }
        }

        public void Dispose()
        {
            // Kill is called only if moto is still running. Waiting for it to exit before lib is
            // deleted means the directory is not removed while the process is still alive.
            if (!moto.HasExited)
                moto.Kill();
            moto.WaitForExit();
            Directory.Delete(lib, true);
            solr.Dispose();
        }
    }

    /// <summary>Job Import and export (IImportExport of AdminService): sheet rows imported with their log, restored, and exported.</summary>
    [Collection("Service")]
    public class ImportExportJobTests : IClassFixture<ImportLogServersFixture>
    {
        private readonly ServiceHostFixture service;
        private readonly ImportLogServersFixture servers;

        public ImportExportJobTests(ServiceHostFixture service, ImportLogServersFixture servers)
        {
            this.service = service;
            this.servers = servers;
        }

        /// <summary>
        /// Builds one import row: a top and a leaf category (levels 1 and 2), product J13-I-suffix,
        /// one text attribute value and a supplier, tagged with processID, in a fresh hierarchy on
        /// every call. A later import with the same suffix is expected to log an update of the
        /// attribute value rather than an addition.
        /// </summary>
        private string Import(string suffix, string processID, int attributeID, string value)
        {
            return service.Admin("FinalImport", "{\"impObjCategory\":[{\"ID\":0,\"Name\":\"j13Top" + suffix + "\",\"CategoryLevel\":1},{\"ID\":0,\"Name\":\"j13Leaf" + suffix
                + "\",\"CategoryLevel\":2}],\"impObjProduct\":{\"ID\":0,\"ItemNo\":\"J13-I-" + suffix + "\",\"TypeID\":1},\"impObjProdAttr\":[{\"Id\":" + attributeID
                + ",\"DataType\":\"Text\",\"StringValue\":\"" + value + "\"}],\"impObjSupplier\":{\"ID\":0,\"Name\":\"j13ISup" + suffix + "\",\"PartNo\":\"P-" + suffix
                + "\"},\"userID\":1,\"hierarchyId\":" + CatalogJobTests.NewHierarchy(service, "j13IH" + Guid.NewGuid().ToString("N")) + ",\"rowIndex\":2,\"importLog\":{\"ProcessID\":\"" + processID + "\"}}");
        }

        /// <summary>
        /// Stores the process row for the file and passes the entries Import returned as the
        /// DynamoDB array. The first test then expects DynamoDB and Solr to hold all of them.
        /// </summary>
        private void SaveLog(string processID, string file, string logs)
        {
            service.Admin("SaveImportLogDetails", "{\"objImportDetails\":{\"ProcessID\":\"" + processID + "\",\"ClientName\":\"j13\",\"File\":\"" + file
                + "\",\"Sheet\":\"Sheet1\",\"RowCount\":1,\"InsertedRows\":1,\"FailedRows\":0,\"CreatedBy\":1},\"arrImportDetailForAWSDynamoDB\":" + logs + "}");
        }

        /// <summary>
        /// Reads one page of a process's log from Solr and hands back the total count through
        /// total.
        /// </summary>
        private ImportLog[] SolrLog(string processID, int page, int rows, out int total)
        {
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetImportLogDetailsFromSolr", "{\"processID\":\"" + processID
                + "\",\"objPage\":{\"Index\":" + page + ",\"RecordPerPage\":" + rows + "},\"userID\":1,\"filter\":\"\"}"));
            total = grid.TotalRecordCount;
            return grid.ImportLog;
        }

        /// <summary>
        /// Finds the process row by its file name; Single requires that only one process has that
        /// file, which the suffix ensures.
        /// </summary>
        private ImportLog Process(string file)
        {
            string filter = "{\"Filter\":{\"Columns\":[{\"ID\":\"lgfile\",\"Value\":[\"" + file + "\"],\"StringCondition\":2}]}}";
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetImportLogDetails", "{\"objPage\":{\"Index\":0,\"RecordPerPage\":10},\"userID\":1,\"filter\":"
                + CatalogJobTests.JsonConvertString(filter) + "}")).ImportLog.Single();
        }

        [Fact]
        public void ARowIsImportedAndItsLogKeptInTheDatabaseDynamoDBAndSolr()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8), processID = "j13-" + suffix;
            int attributeID = FamilyJobTests.NewAttribute(service, "j13Finish" + suffix);
            // The new attribute must be offered for import before the row uses it.
            Assert.Contains(ServiceHostFixture.Read<AttributeType[]>(service.Admin("GetAllAttributesForIMPORT", "{}")), a => a.AttributeId == attributeID);

            string logs = Import(suffix, processID, attributeID, "Matte");
            ImportLog[] entries = ServiceHostFixture.Read<ImportLog[]>(logs);
            // The five entries are expected in the order: two categories, the product, the
            // attribute value, the supplier.
            Assert.Equal(new[] { "Category added", "Category added", "Product added", "Attribute value added", "Supplier added" }, entries.Select(e => e.Message));
            Assert.All(entries, e => Assert.Equal(processID, e.ProcessID));

            SaveLog(processID, "j13-" + suffix + ".xlsx", logs);
            Assert.Equal(processID, Process("j13-" + suffix + ".xlsx").ProcessID);
            // A Query by ProcessID must find all five entries in DynamoDB after SaveLog.
            Assert.Equal(5, JObject.Parse(servers.Dynamo("Query", "{\"TableName\":\"Import_log\",\"KeyConditionExpression\":\"ProcessID = :p\","
                + "\"ExpressionAttributeValues\":{\":p\":{\"S\":\"" + processID + "\"}}}")).Value<int>("Count"));
            int total;
            // Two rows per page at Index 2 is expected to return two of the five entries. With
            // five entries that fits only pages counted from 1 (entries 3 and 4), unlike the
            // grids, where Index 1 is the second page.
            Assert.Equal(2, SolrLog(processID, 2, 2, out total).Length);
            Assert.Equal(5, total);
        }

        [Fact]
        public void AReimportUpdatesAValueAndTheRestoresPutBackTheOldOneAndRemoveTheRow()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int attributeID = FamilyJobTests.NewAttribute(service, "j13Finish" + suffix);
            string firstLogs = Import(suffix, "j13-" + suffix + "-1", attributeID, "Matte");
            SaveLog("j13-" + suffix + "-1", "j13-" + suffix + "-1.xlsx", firstLogs);
            string secondLogs = Import(suffix, "j13-" + suffix + "-2", attributeID, "Gloss");
            SaveLog("j13-" + suffix + "-2", "j13-" + suffix + "-2.xlsx", secondLogs);
            // Importing the same row again with Gloss is expected to log an UPDATE for the
            // attribute, with the first value, Matte, as OldValue.
            ImportLog update = ServiceHostFixture.Read<ImportLog[]>(secondLogs).Single(e => e.AttributeID == attributeID);
            Assert.Equal((int)ActionType.UPDATE, update.ActionType);
            Assert.Equal("Matte", update.OldValue);

            // Restoring this single entry flags it IsRollBack in Solr and puts Matte back, so a
            // third import with Satin sees Matte, not Gloss, as the old value.
            service.Admin("RestoreImportLogItem", "{\"processID\":\"j13-" + suffix + "-2\",\"uniqueID\":\"" + update.UniqueID + "\"}");
            int total;
            Assert.True(SolrLog("j13-" + suffix + "-2", 1, 10, out total).Single(e => e.UniqueID == update.UniqueID).IsRollBack);
            Assert.Equal("Matte", ServiceHostFixture.Read<ImportLog[]>(Import(suffix, "j13-" + suffix + "-3", attributeID, "Satin")).Single(e => e.AttributeID == attributeID).OldValue);

            // Restoring the whole first process flags its row IsRollBack. The next import is
            // expected to log the product as added again, which the entry with AttributeTypeID 1
            // and AttributeID 0 reports.
            service.Admin("RestoreImportLog", "{\"processID\":\"j13-" + suffix + "-1\"}");
            Assert.True(Process("j13-" + suffix + "-1.xlsx").IsRollBack);
            Assert.Equal("Product added", ServiceHostFixture.Read<ImportLog[]>(Import(suffix, "j13-" + suffix + "-4", attributeID, "Matte"))
                .Single(e => e.AttributeTypeID == 1 && e.AttributeID == 0).Message);
        }

        /// <summary>
        /// Three re-indexes of a category with two products (SolrEnable on) leave the Solr server's connections
        /// free: the import log's Solr calls and the storefront search, on the same server, answer at once.
        /// </summary>
        [Fact]
        public void ReindexingLeavesTheSolrServerFreeForTheImportLogAndTheStorefront()
        {
            string name = "j21 " + Guid.NewGuid().ToString("N");
            // A random hierarchy id from a large range keeps this category's hierarchy apart from
            // rows other tests create.
            int hierarchy = new Random().Next(100000000, 2000000000);
            int category = ServiceHostFixture.Read<Category>(service.Admin("SaveCategory", "{\"objCat\":{\"ID\":0,\"Name\":\"" + name + "\",\"IsActive\":true,\"CategoryAttribute\":{},"
                + "\"categories\":[],\"hierarchies\":[{\"ID\":" + hierarchy + "}]},\"userID\":1,\"hierarchyId\":" + hierarchy + "}")).ID;
            // Two products are created, and their ids are joined into the comma-separated list
            // that SaveCategoryProductsbyId expects.
            string products = string.Join(",", Enumerable.Range(1, 2).Select(i => ServiceHostFixture.Result<Product>(service.Admin("SaveProduct",
                "{\"objProduct\":{\"ID\":0,\"ItemNo\":\"" + name + " " + i + "\",\"TypeID\":1,\"Categories\":[]}}")).ID));
            service.Admin("SaveCategoryProductsbyId", "{\"catid\":" + category + ",\"selectedProductIds\":\"" + products + "\",\"userIds\":1}");

            // The host registers the re-index connection at its first call with SolrEnable on, so it is the default
            // connection; here the import log's may have been registered before it.
            Startup.Container.Replace(typeof(ISolrConnection), new SolrConnection(servers.SolrUrl));
            // SolrEnable is switched on only for the re-indexes and switched off again in finally,
            // so a failing assertion does not leave it on for other tests.
            servers.Set("SolrEnable", "true");
            try
            {
                // Each of the three status updates starts a re-index of the category.
                for (int i = 0; i < 3; i++)
                    service.Admin("UpdateCategoryActiveStatusbyID", "{\"CatId\":" + category + ",\"IsActive\":true,\"UserID\":1}");
                // The re-indexes run on tasks of their own; both products are searchable once they are done.
                Stopwatch watch = Stopwatch.StartNew();
                using (WebClient client = new WebClient())
                    while (JObject.Parse(client.DownloadString(servers.SolrUrl + "select?wt=json&q=CategoryId:" + category))["response"].Value<int>("numFound") < 2)
                    {
                        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "the re-indexes did not end");
                        Thread.Sleep(200);
                    }
            }
            finally
            {
                servers.Set("SolrEnable", "false");
            }

            // The 10-second limit covers both calls together. A process with no entries must give
            // total 0, and the storefront search for the category name is expected to find no
            // products.
            Stopwatch calls = Stopwatch.StartNew();
            int total;
            SolrLog("j21-none", 0, 10, out total);
            Assert.Equal(0, total);
            Assert.Equal(0, ServiceHostFixture.Read<CategoriesAndProducts>(service.User("SearchSolrProductAttributeValues", "{\"productName\":\"" + name
                + "\",\"ShopperId\":7,\"IsPaging\":false,\"objPageSort\":{\"Index\":0,\"RecordPerPage\":1}}")).TotalProductCount);
            Assert.True(calls.Elapsed < TimeSpan.FromSeconds(10));
        }

        /// <summary>
        /// Re-indexes (SolrEnable on) a new product in one new category of each name given, each in a hierarchy of
        /// its own; the product's document once it is in the index.
        /// </summary>
        private JToken Reindexed(params string[] names)
        {
            Random random = new Random();
            // Each name gets its own category in its own random hierarchy; the product's item
            // number is built from the first category's id.
            int[] categories = names.Select(name =>
            {
                int hierarchy = random.Next(100000000, 2000000000);
                return ServiceHostFixture.Read<Category>(service.Admin("SaveCategory", "{\"objCat\":{\"ID\":0,\"Name\":" + JsonConvert.ToString(name) + ",\"IsActive\":true,\"CategoryAttribute\":{},"
                    + "\"categories\":[],\"hierarchies\":[{\"ID\":" + hierarchy + "}]},\"userID\":1,\"hierarchyId\":" + hierarchy + "}")).ID;
            }).ToArray();
            int product = ServiceHostFixture.Result<Product>(service.Admin("SaveProduct", "{\"objProduct\":{\"ID\":0,\"ItemNo\":\"j51 " + categories[0] + "\",\"TypeID\":1,\"Categories\":[]}}")).ID;
            // The one product is put into every category, so its Solr document is expected to list
            // each category's name.
            foreach (int category in categories)
                service.Admin("SaveCategoryProductsbyId", "{\"catid\":" + category + ",\"selectedProductIds\":\"" + product + "\",\"userIds\":1}");

            Startup.Container.Replace(typeof(ISolrConnection), new SolrConnection(servers.SolrUrl));
            servers.Set("SolrEnable", "true");
            try
            {
                // Only the first category is re-indexed; the loop below waits until Solr holds a
                // document for the product.
                service.Admin("UpdateCategoryActiveStatusbyID", "{\"CatId\":" + categories[0] + ",\"IsActive\":true,\"UserID\":1}");
                Stopwatch watch = Stopwatch.StartNew();
                JObject found;
                using (WebClient client = new WebClient())
                    while ((found = JObject.Parse(client.DownloadString(servers.SolrUrl + "select?wt=json&q=ProductId:" + product)))["response"].Value<int>("numFound") < 1)
                    {
                        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "the product was not indexed");
                        Thread.Sleep(200);
                    }
                // The first matching document is returned; finally switches SolrEnable off after
                // that value is computed.
                return found["response"]["docs"][0];
            }
            finally
            {
                servers.Set("SolrEnable", "false");
            }
        }

        [Fact]
        public void AReindexWritesTheNamesOfTwoCategoriesOfOneNameWithAQuoteAndABackslash()
        {
            // The name holds a non-ASCII letter, a double quote and a backslash, and both
            // categories share it, so CategoryName must list it twice, unchanged.
            string name = "j51 Café 12\" \\ pipe " + Guid.NewGuid().ToString("N");
            Assert.Equal(new[] { name, name }, Reindexed(name, name)["CategoryName"].Values<string>());
        }

        [Fact]
        public void ARowWithoutItemNumberOrWithAnUnknownAttributeIsRefused()
        {
            // An empty item number is refused with a single entry whose Status is 0.
            ImportLog refused = ServiceHostFixture.Read<ImportLog[]>(service.Admin("FinalImport", "{\"impObjProduct\":{\"ID\":0,\"ItemNo\":\"\",\"TypeID\":1},\"userID\":1}")).Single();
            Assert.Equal(0, refused.Status);
            Assert.Equal("Product has no item number", refused.Message);
            // Attribute id -5 matches no attribute, and the one entry with Status 0 is expected to
            // report that.
            ImportLog[] unknown = ServiceHostFixture.Read<ImportLog[]>(service.Admin("FinalImport", "{\"impObjProduct\":{\"ID\":0,\"ItemNo\":\"J13-U-"
                + Guid.NewGuid().ToString("N").Substring(0, 8) + "\",\"TypeID\":1},\"impObjProdAttr\":[{\"Id\":-5,\"StringValue\":\"x\"}],\"userID\":1}"));
            Assert.Equal("No such attribute", unknown.Single(e => e.Status == 0).Message);
        }

        [Fact]
        public void TheCategoriesOfAnImportAreExportedToAFile()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int attributeID = FamilyJobTests.NewAttribute(service, "j13Finish" + suffix);
            // The first log entry is the top category, so its ItemID is the id of the category to
            // export.
            int topID = ServiceHostFixture.Read<ImportLog[]>(Import(suffix, "j13-" + suffix, attributeID, "Satin")).First().ItemID;
            // Backslashes in the temp path are doubled so the path stays valid inside the JSON
            // string.
            string export = "{\"objExport\":{\"ProcessID\":\"j13-export-" + suffix + "\",\"Categories\":[{\"ID\":" + topID + "}],\"IsAllAttributes\":true,\"OutputType\":1,"
                + "\"DirectoryPath\":\"" + Path.GetTempPath().Replace("\\", "\\\\") + "\"}}";
            // For the top category, the export is expected to offer exactly the one attribute this
            // import set.
            Assert.Equal(attributeID, ServiceHostFixture.Read<ProductAttribute[]>(service.Admin("GetExportAttributesForSelectedCategory", export)).Single().Id);

            // GetExportDetails writes the file; the status is then read under the same ProcessID.
            service.Admin("GetExportDetails", export);
            Export status = ServiceHostFixture.Read<Export>(service.Admin("GetExportDataStatus", "{\"objExport\":{\"ProcessID\":\"j13-export-" + suffix + "\"}}"));
            Assert.Equal(ExportStatus.COMPLETED, status.State);
            // Two categories (top and leaf) and one product are expected. CategoryHierarchy lists
            // each path on its own line, with " > " between levels.
            Assert.Equal(2, status.CategoryCount);
            Assert.Equal(1, status.ProductCount);
            Assert.Equal("j13Top" + suffix + "\nj13Top" + suffix + " > j13Leaf" + suffix, status.CategoryHierarchy);
            // FilePath points at the written file, whose text must contain the item number and the
            // attribute value.
            string csv = File.ReadAllText(status.FilePath);
            Assert.Contains("J13-I-" + suffix, csv);
            Assert.Contains("Satin", csv);
            File.Delete(status.FilePath);
            // The all-status list is expected to include this export's ProcessID as well.
            Assert.Contains(ServiceHostFixture.Read<Export[]>(service.Admin("GetAllExportDataStatus", "{}")), e => e.ProcessID == "j13-export-" + suffix);
        }
    }
}
