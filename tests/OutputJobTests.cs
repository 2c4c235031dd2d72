/*
 * Drives the report operations of the admin service over HTTP and checks their replies. Every
 * template, report type, catalog object and report carries a per-instance name, so the tests can
 * pick out their own rows among shared data. The constructor creates the report bucket with an
 * empty PUT before each test, so the generated spreadsheet's upload has a destination and can be
 * downloaded back for a byte comparison. ReportTypes and Reports both filter by that name.
 * DailySchedule writes setting and schedule rows straight into the database for the pending-count
 * test.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using OfficeOpenXml;
using RenreBex.BO;
using RenreBex.BO.Output;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Reports (IOutput of AdminService) through the host, on the EF6 model OutputEntity: templates, report types,
    /// and an Excel report over a category of two products that ICategory and IProduct make, with the lookups the report
    /// screen reads from the other jobs' data. The spreadsheet goes to S3 on moto's server (ImportLogServersFixture's,
    /// which appSetting AWSServiceURL names), in the bucket of db/seed.sql's configuration rows.
    /// </summary>
    [Collection("Service")]
    public class OutputJobTests : IClassFixture<ImportLogServersFixture>
    {
        private readonly ServiceHostFixture service;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own eight-hex-digit
        /// name, and filters by this name match only that test's rows.
        /// </summary>
        private readonly string name = "j23" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// The constructor creates this URL, and the end of the first test downloads the uploaded
        /// spreadsheet from under it.
        /// </summary>
        private readonly string bucket = ConfigurationManager.AppSettings["AWSServiceURL"] + "/renrebex-reports";

        public OutputJobTests(ServiceHostFixture service, ImportLogServersFixture servers)
        {
            this.service = service;
            // The empty PUT runs before every test, so the bucket exists by the time
            // SaveAndGenerateReport uploads and the test downloads.
            new WebClient().UploadString(bucket, "PUT", "");
        }

        private T Admin<T>(string operation, string json)
        {
            // Reads the bare reply as T; SaveNewCatalog and SaveProduct are read with
            // ServiceHostFixture.Result instead, because their replies are wrapped.
            return ServiceHostFixture.Read<T>(service.Admin(operation, json));
        }

        private CompanyDetails[] ReportTypes()
        {
            return Admin<CompanyDetails[]>("LoadReportTypesByUser", "{\"UserId\":1,\"filter\":\"777\"}");
        }

        private AllReports[] Reports()
        {
            // Keeps only reports named after this instance, so an empty result after DeleteReport
            // shows this test's report is gone whatever else is listed.
            return Admin<AllReports[]>("GetAllReports", "{\"ReportType\":0,\"type\":0,\"UserID\":1,\"Filter\":\"777\"}").Where(r => r.ReportName == name).ToArray();
        }

        /// <summary>Stores a daily report setting of the type with one schedule (no screen writes Frequency or Directive).</summary>
        private void DailySchedule(long type, int createdBy, bool active)
        {
            // Sends two statements in one call; LAST_INSERT_ID() ties the schedule row to the
            // setting row inserted just before it. The active flag is written as 1 or 0.
            StorefrontRows.Insert("INSERT INTO output.reportsetting (ReportName, TypeId, Frequency, Directive, IsActive, CreatedBy, CreatedOn) VALUES ('" + name + "', " + type
                + ", 'DAILY', 'PENDING', " + (active ? 1 : 0) + ", " + createdBy + ", NOW()); INSERT INTO output.scheduledreport (ReportId, IsActive, CreatedBy, CreatedOn) VALUES (LAST_INSERT_ID(), 1, " + createdBy + ", NOW())");
        }

        private int PendingReports(long type)
        {
            // Only the PendingReports count of the summary is kept; the second test passes type 0
            // to cover every type.
            return Admin<ReportTuple>("GetAllReportSummary", "{\"ReportType\":" + type + ",\"UserID\":1,\"Filter\":\"777\"}").ReportSummary.PendingReports;
        }

        [Fact]
        public void TemplatesReportTypesAndAnExcelReportOverACategory()
        {
            // TemplateID 0 with IsNew true creates a template, and the returned ID is expected
            // inside its XSL file name: ID 42 gives XSL_42.xsl.
            long template = Admin<long>("SaveTemplate", "{\"TemplateID\":0,\"name\":\"" + name + "\",\"description\":\"d\",\"LayoutSelection\":\"L1\","
                + "\"InsertSelection\":\"I1\",\"IndexAttr\":\"\",\"IsNew\":true,\"userId\":1}");
            Assert.Equal("XSL_" + template + ".xsl", Admin<TemplateSetting[]>("GetAllTemplates", "{}").Single(t => t.ID == template).XSLFile);
            Assert.Equal(name, Assert.Single(Admin<ReportTuple>("OpenMyTemplate", "{\"TemplateID\":" + template + "}").ListTemplateSetting).Name);
            Assert.True(Admin<bool>("DeleteTemplate", "{\"tID\":" + template + ",\"userId\":1}"));

            // Types a and b are created in that order, and the filtered listing must return them
            // in creation order before the sort order is changed.
            long first = Admin<long>("SaveReportType", "{\"ReportTypeId\":0,\"ReportTypeName\":\"" + name + " a\",\"UserId\":1}");
            long second = Admin<long>("SaveReportType", "{\"ReportTypeId\":0,\"ReportTypeName\":\"" + name + " b\",\"UserId\":1}");
            Assert.Equal(new long[] { first, second }, ReportTypes().Where(t => t.Name.StartsWith(name)).Select(t => (long)t.ID));
            // RTOrder is a comma list of IDs in the wanted order; putting second before first must
            // reverse the listing, which the next assertion checks by name.
            Assert.True(Admin<bool>("UpdateRTSortOrder", "{\"RTOrder\":\"" + second + "," + first + "\",\"UserId\":1}"));
            Assert.Equal(new[] { name + " b", name + " a" }, ReportTypes().Where(t => t.Name.StartsWith(name)).Select(t => t.Name));
            Assert.True(Admin<bool>("DeleteReportType", "{\"ReportTypeId\":" + first + ",\"UserId\":1}"));
            // After the first type is deleted, exactly one type with this name must remain, and it
            // must be the second.
            Assert.Equal(second, Assert.Single(ReportTypes(), t => t.Name.StartsWith(name)).ID);

            // A catalog holding a hierarchy, a category in it with two products, and a supplier.
            int hierarchy = CatalogJobTests.NewHierarchy(service, name);
            // SaveNewCatalog's reply is wrapped in one member, so Result strips it before reading
            // the Catalog.
            int catalog = ServiceHostFixture.Result<Catalog>(service.Admin("SaveNewCatalog", "{\"boCatalog\":{\"ID\":0,\"Name\":\"" + name
                + "\",\"Description\":\"d\",\"Version\":\"1\",\"Notes\":\"n\",\"CreatedBy\":1,\"IsActive\":true,\"IsWorkFlow\":0,\"Hierarchies\":[{\"ID\":" + hierarchy + "}]}}")).ID;
            int category = Admin<Category>("SaveCategory", "{\"objCat\":{\"ID\":0,\"Name\":\"" + name + "\",\"IsActive\":true,\"CategoryAttribute\":{},"
                + "\"categories\":[],\"hierarchies\":[{\"ID\":" + hierarchy + "}]},\"userID\":1,\"hierarchyId\":" + hierarchy + "}").ID;
            int[] products = Enumerable.Range(1, 2).Select(i => ServiceHostFixture.Result<Product>(service.Admin("SaveProduct",
                "{\"objProduct\":{\"ID\":0,\"ItemNo\":\"" + name + "-" + i + "\",\"TypeID\":1,\"Categories\":[]}}")).ID).ToArray();
            // Links both products through a comma-joined ID list. The reply is not read; the item
            // numbers in the generated sheet show that the link held.
            service.Admin("SaveCategoryProductsbyId", "{\"catid\":" + category + ",\"selectedProductIds\":\"" + string.Join(",", products) + "\",\"userIds\":1}");
            int supplier = Admin<Supplier>("UpdateSupplierDetails", "{\"objSupplier\":{\"ID\":0,\"Name\":\"" + name + "\",\"DisplayName\":\"s\",\"IsActive\":true,"
                + "\"Comment\":\"c\",\"Address\":{\"AddressInfo\":\"1 Main St\",\"Country\":{\"ID\":234},\"State\":{\"ID\":1},\"City\":{\"Name\":\"Fresno\"},\"ZipCode\":\"93650\"}},\"userID\":1}").ID;

            // Each Assert.Single requires the new catalog, category and supplier to produce
            // exactly one matching lookup row.
            Assert.Equal(hierarchy, Assert.Single(Admin<CompanyDetails[]>("LoadHierarchy", "{\"catalogId\":" + catalog + ",\"userId\":1,\"filter\":\"777\"}")).ID);
            Assert.Equal(category, Assert.Single(Admin<CategoryTree[]>("GetActiveCategoryTree", "{\"ModuleID\":2,\"hierarchyId\":" + hierarchy
                + ",\"CategoryId\":0,\"userId\":1,\"filter\":\"777\",\"SelectedCategoryIds\":\"\",\"isLoadAll\":true}")).CategoryId);
            Assert.Equal(name, Assert.Single(Admin<ProductGrouping[]>("LoadRightSection", "{\"grouping\":\"CAT&&1\",\"hierarchyId\":" + hierarchy
                + ",\"lstCategories\":\"" + category + "\",\"IRFrom\":\"\",\"IRTo\":\"\",\"userId\":1,\"filter\":\"777\"}")).Name);
            Assert.Equal(supplier, Assert.Single(Admin<CompanyDetails[]>("GetAllSupplier", "{\"supname\":\"" + name + "\"}")).ID);
            Assert.True(Admin<int>("GetMaxCatagoryLevel", "{}") >= 1);

            // A report needs a name; one over the category is saved and generated as a spreadsheet of both products.
            Func<long, string> report = id => "{\"ReportData\":{\"ID\":" + id + ",\"ReportName\":\"" + name + "\",\"OutputFileName\":\"" + name + "\",\"Categories\":\""
                + category + "\",\"HierarchyId\":" + hierarchy + ",\"ProductGrouping\":\"CAT&&1\",\"Attributes\":\"CIN\",\"AttributeOrder\":\"CIN'$'Item No\",\"OutputType\":1},";
            // A report with an empty name is refused with ID 0.
            Assert.Equal(0, Admin<long>("ValidateAndSaveReport", "{\"ReportData\":{\"ID\":0,\"ReportName\":\"\"},\"userId\":1}"));
            // ID 0 saves a new report. Its returned ID is passed to generation, so the same report
            // is updated rather than a second one created.
            long saved = Admin<long>("ValidateAndSaveReport", report(0) + "\"userId\":1}");
            // The reply is a local path to the generated spreadsheet.
            string file = Admin<string>("SaveAndGenerateReport", report(saved) + "\"moduleId\":2,\"userId\":1,\"filter\":\"777\"}");
            // Keeps only cells whose text starts with the name and a dash, which are the two item
            // numbers, and expects them in order -1 then -2.
            using (ExcelPackage sheet = new ExcelPackage(new FileInfo(file)))
                Assert.Equal(new[] { name + "-1", name + "-2" }, sheet.Workbook.Worksheets[1].Cells.Select(c => c.Text).Where(t => t.StartsWith(name + "-")));
            // The object stored under Reports/Output with the .xls name must match the local file
            // byte for byte.
            Assert.Equal(File.ReadAllBytes(file), new WebClient().DownloadData(bucket + "/Reports/Output/" + name + ".xls"));
            AllReports listed = Assert.Single(Reports());
            Assert.Equal(saved, listed.ReportID);
            Assert.Equal(name + ".xls", listed.FileName);
            Assert.Contains(Admin<ReportTuple>("GetAllReportSummary", "{\"ReportType\":0,\"UserID\":1,\"Filter\":\"777\"}").ListAllReports, r => r.AllReportID == listed.AllReportID);
            // Reports and AllReports take comma-list strings, here of one ID each.
            Assert.True(Admin<bool>("DeleteReport", "{\"Reports\":\"" + listed.ReportID + "\",\"AllReports\":\"" + listed.AllReportID + "\",\"UserID\":1}"));
            Assert.Empty(Reports());

            // A custom attribute whose name holds a space (here the item number) sorts the rows, descending.
            file = Admin<string>("SaveAndGenerateReport", report(0).Replace("CIN'$'Item No", "CIN'$'Item No,&,Item Code'$'Item Code").Replace("\"OutputType\":1}",
                "\"OutputType\":1,\"CustomAttribute\":[{\"Name\":\"Item Code\",\"Left\":\"CIN\"}],\"AdvanceSorting\":[{\"Column\":\"Item Code\",\"Direction\":\"d\"}]}")
                + "\"moduleId\":2,\"userId\":1,\"filter\":\"777\"}");
            // The custom attribute adds a second column holding the item number, so each value
            // appears twice and Distinct is needed. The descending sort puts -2 before -1.
            using (ExcelPackage sheet = new ExcelPackage(new FileInfo(file)))
                Assert.Equal(new[] { name + "-2", name + "-1" }, sheet.Workbook.Worksheets[1].Cells.Select(c => c.Text).Where(t => t.StartsWith(name + "-")).Distinct());
        }

        [Fact]
        public void PendingReportsCountOnlyActiveReportsOfTheListedUsersAndTypeZeroCountsEveryType()
        {
            long type = Admin<long>("SaveReportType", "{\"ReportTypeId\":0,\"ReportTypeName\":\"" + name + "\",\"UserId\":1}");
            // Three settings of one type: active by user 1, inactive by user 1, and active by user
            // 987654. Only the first is counted, so the count for this type must be 1.
            DailySchedule(type, 1, true);
            DailySchedule(type, 1, false);
            DailySchedule(type, 987654, true);
            Assert.Equal(1, PendingReports(type));
            // Type 0 covers every type, so the count includes at least this test's active setting.
            Assert.True(PendingReports(0) > 0);
        }
    }
}
