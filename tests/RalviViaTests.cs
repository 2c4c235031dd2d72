/*
 * Seeds one category with three linked products on the database and starts a stub price server as
 * a separate mono process. The tests then check that RalviVia's Category logic joins database rows
 * with the stub's prices and each product's price rule. The fixture first deletes its fixed ids
 * and then inserts them again, so every run starts from the same rows. It writes the price file
 * the stub serves and waits until the stub accepts connections before any test runs; Dispose stops
 * the process and removes the file. xUnit shares one fixture instance among the tests of
 * RalviViaTests.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using RenreBex.BO;
using RenreBex.DL;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Seeds one category with two products on MariaDB and runs stubs/Mops (Mops.exe, on the port
    /// the ServiceSoap endpoint of App.config names) with the ERP prices of that category.
    /// </summary>
    public class RalviCategoryFixture : IDisposable
    {
        /// <summary>
        /// The stub is started on this fixed port. The fixture's summary says it must be the port
        /// the ServiceSoap endpoint of App.config names.
        /// </summary>
        public const int MopsPort = 18090;
        public const int CategoryId = 9101;
        private readonly Process mops;
        private readonly string dataFile;

        public RalviCategoryFixture()
        {
            // Rows are removed from the tables that refer to products, attributes, price settings
            // and the category before the rows they refer to. Product 9203 is linked to the
            // category but inserted inactive. Price setting 9301 is a flat 3 and is linked to
            // 9201; 9302 is 25 percent and is linked to 9202.
            Sql("DELETE FROM core.pricesettingproduct WHERE ProductID IN (9201, 9202, 9203);" +
                "DELETE FROM core.pricesetting WHERE ID IN (9301, 9302);" +
                "DELETE FROM core.productattributesvalues WHERE ProductID IN (9201, 9202, 9203);" +
                "DELETE FROM core.attribute WHERE ID IN (9401, 9402);" +
                "DELETE FROM core.productcategory WHERE CategoryID = 9101;" +
                "DELETE FROM core.product WHERE ID IN (9201, 9202, 9203);" +
                "DELETE FROM core.category WHERE ID = 9101;" +
                "INSERT INTO core.category (ID, Name, CategoryCode, CategoryLevel) VALUES (9101, 'Door hardware', 'RV-DOOR', 1);" +
                "INSERT INTO core.product (ID, CatalogItemNo, Description, ERPReferenceId, DefaultPrice, IsActive) VALUES " +
                "(9201, 'RV-HINGE', 'Brass hinge', '7001', 15, 1), (9202, 'RV-LATCH', 'Steel latch', '7002', 9, 1), (9203, 'RV-OLD', 'Old knob', '7003', 4, 0);" +
                "INSERT INTO core.productcategory (ProductID, CategoryID, SortOrder) VALUES (9201, 9101, 1), (9202, 9101, 2), (9203, 9101, 3);" +
                "INSERT INTO core.attribute (ID, Name, SortOrder) VALUES (9401, 'Finish', 1), (9402, 'Size', 2);" +
                "INSERT INTO core.productattributesvalues (ProductID, AttributeID, String_Value) VALUES " +
                "(9201, 9401, 'Brass'), (9201, 9402, '3 in'), (9202, 9401, 'Steel');" +
                "INSERT INTO core.pricesetting (ID, Value, IsPercentage, IsMarkedDown) VALUES (9301, 3, 0, 0), (9302, 25, 1, 0);" +
                "INSERT INTO core.pricesettingproduct (PriceSettingID, ProductID) VALUES (9301, 9201), (9302, 9202);");

            // A new file name for each fixture, so two runs never share a price file.
            dataFile = Path.Combine(Path.GetTempPath(), "ralvi-mops-" + Guid.NewGuid().ToString("N") + ".json");
            // The items are keyed by the category code RV-DOOR and by inv_mast_uid, which matches
            // the products' ERPReferenceId 7001 and 7002. Product 7003 has no price here.
            File.WriteAllText(dataFile, "{\"categories\":[{\"category_id\":\"RV-DOOR\",\"items\":[" +
                "{\"inv_mast_uid\":7001,\"item_code\":\"RV-HINGE\",\"price\":\"20.00\"}," +
                "{\"inv_mast_uid\":7002,\"item_code\":\"RV-LATCH\",\"price\":\"8.00\"}]}]}");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mops.exe");
            // The path and the port are passed as arguments to mono. The quotes keep a path with
            // spaces as one argument.
            mops = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + MopsPort + " \"" + dataFile + "\"") { UseShellExecute = false });
            // The stub is polled up to 100 times, 100 ms apart, which is about ten seconds. The
            // constructor returns at the first accepted connection.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", MopsPort))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // Reached only when no connection succeeded, which fails the fixture and so every test
            // of the class.
            throw new InvalidOperationException("stubs/Mops did not start on port " + MopsPort);
        }

        private static void Sql(string text)
        {
            // Each batch gets its own DBManager, disposed once the text has run.
            using (DBManager manager = new DBManager())
                manager.ExecuteQuery(text, CommandType.Text);
        }

        public void Dispose()
        {
            // Kill is called only while the stub still runs. WaitForExit lets it end before its
            // data file is deleted.
            if (!mops.HasExited)
                mops.Kill();
            mops.WaitForExit();
            File.Delete(dataFile);
        }
    }

    public class RalviViaTests : IClassFixture<RalviCategoryFixture>
    {
        private readonly RalviVia.BLL.Category category = new RalviVia.BLL.Category();

        [Fact]
        public void CategoryProductsCarryTheirAttributesTheCountAndTheErpPriceWithTheirMarkup()
        {
            CategoriesAndProducts result = category.GetCategoryProducts(RalviCategoryFixture.CategoryId, 0,
                new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "CatalogItemNo", Direction = true });

            // Three products are linked to the category, but the inactive 9203 is not counted.
            Assert.Equal(2, result.TotalProductCount);
            Assert.Equal(new[] { 9201, 9202 }, result.Products.Select(p => p.ID).ToArray());
            Product hinge = result.Products[0];
            Assert.Equal("RV-HINGE", hinge.ItemNo);
            // Attribute values come in the attributes' SortOrder, Finish 1 before Size 2.
            Assert.Equal(new[] { "Brass", "3 in" }, hinge.ProductAttributes.Select(a => a.StringValue).ToArray());
            Assert.Equal("RV-DOOR", hinge.Category.CategoryCode);
            // The ERP price 20.00 with the flat markup 3 of the hinge's price rule.
            Assert.Equal(23m, hinge.Price);
            // The latch has a Finish value only.
            Assert.Equal("Steel", Assert.Single(result.Products[1].ProductAttributes).StringValue);
        }

        [Fact]
        public void APercentageMarkupIsThatPercentOfTheErpPrice()
        {
            CategoriesAndProducts result = category.GetCategoryProducts(RalviCategoryFixture.CategoryId, 0,
                new PageingSorting { Index = 0, RecordPerPage = 10, OrderBy = "CatalogItemNo", Direction = true });

            // The latch's ERP price 8.00 with its 25 percent markup.
            Assert.Equal(10m, result.Products.Single(p => p.ID == 9202).Price);
        }

        [Fact]
        public void CategoryProductsArePagedAndSortedWhileTheCountStaysTheCategoryTotal()
        {
            // Sorting descending gives RV-LATCH then RV-HINGE. Index 1 with one row per page is
            // the second page, RV-HINGE, while the total stays at 2.
            CategoriesAndProducts result = category.GetCategoryProducts(RalviCategoryFixture.CategoryId, 0,
                new PageingSorting { Index = 1, RecordPerPage = 1, OrderBy = "CatalogItemNo", Direction = false });

            Assert.Equal(2, result.TotalProductCount);
            Assert.Equal("RV-HINGE", Assert.Single(result.Products).ItemNo);
        }

        [Fact]
        public void CategoryHierarchyListsTheActiveCategories()
        {
            // The seeded category is picked out by id, because the hierarchy also holds other
            // active categories.
            RenreBex.BO.Category door = category.GetCategoryHierarchy(0).Single(c => c.ID == RalviCategoryFixture.CategoryId);
            Assert.Equal("Door hardware", door.Name);
            Assert.Equal("RV-DOOR", door.CategoryCode);
        }
    }
}
