/*
 * Drives the catalog operations of the admin service: saving catalogs with hierarchies, adding and
 * attaching hierarchies, copying, deleting, the paged grid and workflow status. Each test builds
 * names from its own GUID suffix, so its rows are told apart from all others. NewHierarchy and
 * JsonConvertString are internal static, so other test classes can call them with a fixture.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Catalogs (ICatalog of AdminService): catalogs, the hierarchies they hold, workflow status.</summary>
    [Collection("Service")]
    public class CatalogJobTests
    {
        private readonly ServiceHostFixture service;

        public CatalogJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>A saved hierarchy of the given name (no catalogs); its id.</summary>
        internal static int NewHierarchy(ServiceHostFixture service, string name)
        {
            // Saves a new hierarchy (ID 0) with no catalogs and returns the id the service gives
            // it.
            return ServiceHostFixture.Read<Hierarchy>(service.Admin("AddUpdatehierarchy",
                "{\"boHierarchy\":{\"ID\":0,\"Name\":\"" + name + "\",\"Description\":\"d\",\"CreatedBy\":1,\"IsActive\":true,\"Catalogs\":[]}}")).ID;
        }

        /// <summary>
        /// With a hierarchyID of 0 or less, the Hierarchies array stays empty. The service answers
        /// with ID -1 when it refuses a name.
        /// </summary>
        private Catalog SaveCatalog(string name, int hierarchyID)
        {
            return ServiceHostFixture.Result<Catalog>(service.Admin("SaveNewCatalog", "{\"boCatalog\":{\"ID\":0,\"Name\":\"" + name
                + "\",\"Description\":\"d\",\"Version\":\"1\",\"Notes\":\"n\",\"CreatedBy\":1,\"IsActive\":true,\"IsWorkFlow\":0,\"Hierarchies\":["
                + (hierarchyID > 0 ? "{\"ID\":" + hierarchyID + "}" : "") + "]}}"));
        }

        private CustomGrid Grid(string filter, int page, int rows)
        {
            // The filter is passed as an escaped JSON string, not nested as an object. page is the
            // zero-based page index, and rows is the page size.
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllCatalog", "{\"objPage\":{\"Index\":" + page + ",\"RecordPerPage\":" + rows
                + ",\"OrderBy\":\"CatalogName\",\"Direction\":true},\"userID\":1,\"filter\":" + JsonConvertString(filter) + "}"));
        }

        internal static string JsonConvertString(string value)
        {
            // Writing a JValue with Formatting.None gives a quoted, escaped JSON string literal.
            // For example, {"a":1} becomes "{\"a\":1}".
            return new JValue(value).ToString(Newtonsoft.Json.Formatting.None);
        }

        [Fact]
        public void ACatalogIsSavedWithItsHierarchiesCopiedAndDeleted()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int hierarchyID = NewHierarchy(service, "j13CH" + suffix);
            Catalog saved = SaveCatalog("j13Cat" + suffix, hierarchyID);
            Assert.True(saved.ID > 0);

            // The reply is the id of the new hierarchy, sent as a string, so it is read as a
            // string and parsed.
            string added = service.Admin("SaveHierarchybyCatalogID", "{\"catalogId\":" + saved.ID + ",\"hName\":\"j13CH2" + suffix + "\",\"hDesc\":\"x\",\"userId\":1}");
            int addedID = int.Parse(ServiceHostFixture.Read<string>(added));
            Hierarchy[] held = ServiceHostFixture.Result<Hierarchy[]>(service.Admin("GetHierarchybyCatalogID", "{\"catalogId\":" + saved.ID + ",\"filter\":\"\",\"UserId\":1}"));
            // The ids are sorted before comparing, so the order the service returns them in does
            // not matter.
            Assert.Equal(new[] { hierarchyID, addedID }, held.Select(h => h.ID).OrderBy(i => i));

            int otherID = NewHierarchy(service, "j13CH3" + suffix);
            // A hierarchy not yet tied to the catalog must show up among its disassociated
            // hierarchies. Attaching it answers with that hierarchy.
            Assert.Contains(ServiceHostFixture.Result<Hierarchy[]>(service.Admin("GetDisassociatedHierarchyByCatalogID", "{\"catalogId\":" + saved.ID + "}")), h => h.ID == otherID);
            Assert.Equal(otherID, ServiceHostFixture.Result<Hierarchy>(service.Admin("SaveExistingHierarchy", "{\"catalogId\":" + saved.ID + ",\"hierarchyid\":" + otherID + ",\"userid\":1}")).ID);

            Catalog read = ServiceHostFixture.Result<Catalog>(service.Admin("GetCatalogInformationbyId", "{\"_catalogId\":" + saved.ID + ",\"userID\":1}"));
            Assert.Equal("j13Cat" + suffix, read.Name);
            // Three hierarchies: the one saved with the catalog, the one added by name and the one
            // attached.
            Assert.Equal(3, read.Hierarchies.Count);
            // The audit trail must hold an entry whose NewValue is the catalog's name.
            Assert.Contains(ServiceHostFixture.Result<CustomGrid>(service.Admin("GetAllCatalogAuditorial", "{\"catalogid\":" + saved.ID
                + ",\"userId\":1,\"filter\":\"\",\"objsort\":{\"Index\":0,\"RecordPerPage\":10}}")).Auditorials, a => a.NewValue == "j13Cat" + suffix);

            // The copy is named "Copy of " plus the original name, and it carries all three
            // hierarchies even though the request sends none.
            Catalog copy = ServiceHostFixture.Read<Catalog>(service.Admin("CopyCatalog", "{\"objcat\":{\"ID\":" + saved.ID + ",\"CreatedBy\":1,\"Hierarchies\":[]}}"));
            Catalog copyRead = ServiceHostFixture.Result<Catalog>(service.Admin("GetCatalogInformationbyId", "{\"_catalogId\":" + copy.ID + ",\"userID\":1}"));
            Assert.Equal("Copy of j13Cat" + suffix, copyRead.Name);
            Assert.Equal(3, copyRead.Hierarchies.Count);

            // Delete answers with the deleted id. Reading that id afterwards gives null.
            Assert.Equal(saved.ID, ServiceHostFixture.Read<Catalog>(service.Admin("DeleteCatalog", "{\"catalogId\":" + saved.ID + ",\"userId\":1}")).ID);
            Assert.Null(ServiceHostFixture.Result<Catalog>(service.Admin("GetCatalogInformationbyId", "{\"_catalogId\":" + saved.ID + ",\"userID\":1}")));
        }

        [Fact]
        public void ATakenOrEmptyNameIsRefused()
        {
            string name = "j13Cat" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int catalogID = SaveCatalog(name, 0).ID;
            Assert.True(catalogID > 0);
            // A second catalog with the same name gets ID -1, and so does one with an empty name.
            Assert.Equal(-1, SaveCatalog(name, 0).ID);
            Assert.Equal(-1, SaveCatalog("", 0).ID);
            // An empty hierarchy name is refused with the string "-1".
            Assert.Equal("-1", ServiceHostFixture.Read<string>(service.Admin("SaveHierarchybyCatalogID", "{\"catalogId\":" + catalogID + ",\"hName\":\"\",\"hDesc\":\"x\",\"userId\":1}")));
        }

        [Fact]
        public void TheGridPagesFiltersAndHidesInactiveCatalogs()
        {
            string prefix = "j13Grid" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int first = SaveCatalog(prefix + "A", 0).ID;
            SaveCatalog(prefix + "B", 0);
            string filter = "{\"Filter\":{\"Columns\":[{\"ID\":\"CatalogName\",\"Value\":[\"" + prefix + "\"],\"StringCondition\":1}]}}";
            // Page index 1 of size 1 holds the second of the two rows in CatalogName order, which
            // is B. The total still counts both rows.
            CustomGrid page = Grid(filter, 1, 1);
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal(prefix + "B", page.Catalog.Single().Name);

            // Switching a catalog off answers with the literal reply "null".
            Assert.Equal("null", service.Admin("UpdateCatalogIsActiveStatus", "{\"CatalogId\":" + first + ",\"IsActive\":false,\"UserId\":1}"));
            // Without IncludeInActive, the inactive catalog A drops out of the count.
            Assert.Equal(1, Grid(filter, 0, 10).TotalRecordCount);
            string withInactive = "{\"Filter\":{\"IncludeInActive\":true,\"Columns\":[{\"ID\":\"CatalogName\",\"Value\":[\"" + prefix + "\"],\"StringCondition\":1}]}}";
            // With inactive rows included, A comes back marked as inactive.
            Assert.False(Grid(withInactive, 0, 10).Catalog.Single(c => c.ID == first).IsActive);
        }

        [Fact]
        public void AWorkflowCatalogIsAssignedAndMovedToAStatus()
        {
            Status[] statuses = ServiceHostFixture.Result<Status[]>(service.Admin("GetAllStatus", "{\"_statusOption\":0}"));
            // The first non-default status is used as the target, so the move is to a status the
            // catalog cannot already have by default.
            Status next = statuses.First(s => !s.IsDefault);
            int catalogID = SaveCatalog("j13Flow" + Guid.NewGuid().ToString("N").Substring(0, 8), 0).ID;

            // Assigning the catalog to user 1 answers with the catalog id as a string, and so does
            // the status move after it.
            Assert.Equal(catalogID.ToString(), ServiceHostFixture.Read<string>(service.Admin("SaveandUpdateCatalogStatus", "{\"_catalogId\":" + catalogID + ",\"_assignedTo\":1,\"_userId\":1}")));
            Assert.Equal(catalogID.ToString(), ServiceHostFixture.Read<string>(service.Admin("SaveandUpdateCatalogStatusbyID", "{\"_catalogId\":" + catalogID + ",\"_statusTo\":" + next.ID + ",\"_userId\":1}")));
            Catalog read = ServiceHostFixture.Result<Catalog>(service.Admin("GetCatalogInformationbyId", "{\"_catalogId\":" + catalogID + ",\"userID\":1}"));
            Assert.Equal(1, read.AssignedTo);
            Assert.Equal(next.Name, read.Status.Name);
        }

        [Fact]
        public void TheCategoriesOfAHierarchyAreFoundByName()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int hierarchyID = NewHierarchy(service, "j13CatH" + suffix), otherID = NewHierarchy(service, "j13CatO" + suffix);
            // Each hierarchy is given one level-1 category through FinalImport. The replies are
            // not checked here.
            service.Admin("FinalImport", "{\"impObjCategory\":[{\"ID\":0,\"Name\":\"j13Top" + suffix + "\",\"CategoryLevel\":1}],\"userID\":1,\"hierarchyId\":" + hierarchyID + "}");
            service.Admin("FinalImport", "{\"impObjCategory\":[{\"ID\":0,\"Name\":\"j13Other" + suffix + "\",\"CategoryLevel\":1}],\"userID\":1,\"hierarchyId\":" + otherID + "}");

            // The name search is bounded by the hierarchy and must find exactly the category
            // imported into it.
            Category found = ServiceHostFixture.Read<Category[]>(service.Admin("GetCategoryForAutoComplete", "{\"hierarchyId\":" + hierarchyID + ",\"categoryName\":\"j13Top" + suffix + "\"}")).Single();
            Assert.Equal("j13Top" + suffix, found.Name);
            // The categories outside this hierarchy must leave out its own category and include
            // the one imported into the other hierarchy.
            Category[] outside = ServiceHostFixture.Read<Category[]>(service.Admin("GetDisassociatedCategoryByHierarchyID", "{\"hierarchyId\":" + hierarchyID + "}"));
            Assert.DoesNotContain(outside, c => c.ID == found.ID);
            Assert.Contains(outside, c => c.Name == "j13Other" + suffix);
        }
    }
}
