/*
 * Integration tests for hierarchies and the catalogs that hold them, calling the admin service
 * with hand-built JSON. Save posts a hierarchy with an id (0 for a new one) and catalog ids.
 * NewCatalog creates a catalog and takes its id from the wrapped reply. Grid reads a sorted page
 * of the hierarchy list. One test follows a hierarchy through save, rename, audit trail, copy into
 * another catalog and deletion; the others check name refusal and paging with inactive rows
 * hidden.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Hierarchies (IHierarchy of AdminService): hierarchies and the catalogs that hold them.</summary>
    [Collection("Service")]
    public class HierarchyJobTests
    {
        private readonly ServiceHostFixture service;

        public HierarchyJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// An existing id updates that hierarchy and comes back unchanged in the reply. A refused
        /// save comes back with ID -1.
        /// </summary>
        private Hierarchy Save(int id, string name, params int[] catalogIDs)
        {
            return ServiceHostFixture.Read<Hierarchy>(service.Admin("AddUpdatehierarchy", "{\"boHierarchy\":{\"ID\":" + id + ",\"Name\":\"" + name
                + "\",\"Description\":\"d\",\"CreatedBy\":1,\"IsActive\":true,\"Catalogs\":[" + string.Join(",", catalogIDs.Select(c => "{\"ID\":" + c + "}")) + "]}}"));
        }

        private int NewCatalog(string name)
        {
            string reply = service.Admin("SaveNewCatalog", "{\"boCatalog\":{\"ID\":0,\"Name\":\"" + name + "\",\"CreatedBy\":1,\"IsActive\":true,\"Hierarchies\":[]}}");
            // The reply is wrapped in an object keyed SaveNewCatalogResult, so the id is read from
            // that key and not through Read.
            return Newtonsoft.Json.Linq.JObject.Parse(reply)["SaveNewCatalogResult"].Value<int>("ID");
        }

        private CustomGrid Grid(string filter, int page, int rows)
        {
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllHierarchy", "{\"objPage\":{\"Index\":" + page + ",\"RecordPerPage\":" + rows
                + ",\"OrderBy\":\"HierarchyName\",\"Direction\":true},\"userID\":1,\"filter\":" + CatalogJobTests.JsonConvertString(filter) + "}"));
        }

        [Fact]
        public void AHierarchyIsSavedInCatalogsRenamedCopiedAndDeleted()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int catalog1 = NewCatalog("j13HC1" + suffix), catalog2 = NewCatalog("j13HC2" + suffix);
            Hierarchy saved = Save(0, "j13Hier" + suffix, catalog1);
            Assert.True(saved.ID > 0);
            // The rename also adds catalog2, so the read below must show both catalogs.
            Assert.Equal(saved.ID, Save(saved.ID, "j13Hier" + suffix + "r", catalog1, catalog2).ID);

            Hierarchy read = ServiceHostFixture.Read<Hierarchy>(service.Admin("GetHierarchyInformationbyId", "{\"id\":" + saved.ID + ",\"userId\":1}"));
            Assert.Equal("j13Hier" + suffix + "r", read.Name);
            // The catalog ids are sorted before the comparison; catalog1 was created first, so the
            // expected array is already in order only if ids ascend with creation.
            Assert.Equal(new[] { catalog1, catalog2 }, read.Catalogs.Select(c => c.ID).OrderBy(i => i));
            // The audit trail is expected to record the rename as one entry holding both the old
            // name and the new name.
            Assert.Contains(ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllHierarchyAuditorial", "{\"hierarchyid\":" + saved.ID
                + ",\"userId\":1,\"filter\":\"\",\"objsort\":{\"Index\":0,\"RecordPerPage\":10}}")).Auditorials,
                a => a.OldValue == "j13Hier" + suffix && a.NewValue == "j13Hier" + suffix + "r");

            // Copying with only catalog2 in objcat gives a new hierarchy whose sole catalog is
            // catalog2.
            int copyID = ServiceHostFixture.Read<Hierarchy>(service.Admin("CopyHierarchy", "{\"objhier\":{\"ID\":" + saved.ID
                + ",\"CreatedBy\":1},\"objcat\":[{\"ID\":" + catalog2 + "}]}")).ID;
            Hierarchy copy = ServiceHostFixture.Read<Hierarchy>(service.Admin("GetHierarchyInformationbyId", "{\"id\":" + copyID + ",\"userId\":1}"));
            Assert.Equal(catalog2, copy.Catalogs.Single().ID);

            Assert.Equal(saved.ID, ServiceHostFixture.Read<Hierarchy>(service.Admin("DeleteHierarchy", "{\"hierarchyId\":" + saved.ID + ",\"userId\":1}")).ID);
            // A deleted hierarchy reads back as the raw JSON text null.
            Assert.Equal("null", service.Admin("GetHierarchyInformationbyId", "{\"id\":" + saved.ID + ",\"userId\":1}"));
        }

        [Fact]
        public void ATakenOrEmptyNameIsRefused()
        {
            string name = "j13Hier" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(Save(0, name).ID > 0);
            Assert.Equal(-1, Save(0, name).ID);
            // An empty name is refused with ID -1, just as a name that is already taken.
            Assert.Equal(-1, Save(0, "").ID);
        }

        [Fact]
        public void TheGridPagesFiltersAndHidesInactiveHierarchies()
        {
            string prefix = "j13HGrid" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int first = Save(0, prefix + "A").ID;
            Save(0, prefix + "B");
            string filter = "{\"Filter\":{\"Columns\":[{\"ID\":\"HierarchyName\",\"Value\":[\"" + prefix + "\"],\"StringCondition\":1}]}}";
            // Page index 1 with one row per page returns B, the second by ascending name, while
            // TotalRecordCount still reports both.
            CustomGrid page = Grid(filter, 1, 1);
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal(prefix + "B", page.Hierarchy.Single().Name);

            service.Admin("UpdateHierarchyIsActiveStatus", "{\"HierarchyId\":" + first + ",\"IsActive\":false,\"UserId\":1}");
            Assert.Equal(1, Grid(filter, 0, 10).TotalRecordCount);
            // Inserting IncludeInActive into the Filter object makes the grid list the deactivated
            // hierarchy again, with IsActive false.
            Assert.False(Grid(filter.Replace("{\"Filter\":{", "{\"Filter\":{\"IncludeInActive\":true,"), 0, 10).Hierarchy.Single(h => h.ID == first).IsActive);
        }
    }
}
