/*
 * Integration tests for product families through the admin service. They build JSON request bodies
 * by string concatenation and read the replies with ServiceHostFixture.Read. Save and Grid wrap
 * the save and paged-list operations, and NewAttribute is shared with the import tests to create
 * attributes. Names carry an eight-character Guid piece so each test can filter its own rows out
 * of the shared database. The tests follow a family from save, through reads of its attributes and
 * removal of one attribute, to deletion, and check name refusal and grid paging with inactive
 * families hidden.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Families (IFamily of AdminService): product families and the attributes associated with them.</summary>
    [Collection("Service")]
    public class FamilyJobTests
    {
        private readonly ServiceHostFixture service;

        public FamilyJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>A new product attribute of that name; its id.</summary>
        internal static int NewAttribute(ServiceHostFixture service, string name)
        {
            // Id 0 in the body requests a new attribute; the Id of the stored attribute is read
            // from the reply.
            return ServiceHostFixture.Read<ProductAttribute>(service.Admin("SaveAndUpdateAttribute",
                "{\"objpro\":{\"Id\":0,\"Name\":\"" + name + "\",\"DisplayName\":\"" + name + "\",\"IsActive\":true}}")).Id;
        }

        /// <summary>
        /// Saves a new family (ID 0) linked to the given attribute ids, with an empty attribute
        /// array when none are given. A refused save returns ID -1, as ATakenOrEmptyNameIsRefused
        /// checks.
        /// </summary>
        private Family Save(string name, params int[] attributeIDs)
        {
            return ServiceHostFixture.Read<Family>(service.Admin("SaveAndUpdateProductFamily", "{\"objGroup\":{\"ID\":0,\"Name\":\"" + name
                + "\",\"Description\":\"d\",\"IsActive\":true,\"ProductAttributes\":[" + string.Join(",", attributeIDs.Select(a => "{\"Id\":" + a + "}")) + "]},\"userId\":1}"));
        }

        /// <summary>
        /// Reads one page of the family grid sorted by familyName. Index is the zero-based page, so
        /// Grid(filter, 1, 1) returns the second row. The filter JSON is sent as a string value
        /// encoded by CatalogJobTests.JsonConvertString.
        /// </summary>
        private CustomGrid Grid(string filter, int page, int rows)
        {
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetProductFamily", "{\"objsort\":{\"Index\":" + page + ",\"RecordPerPage\":" + rows
                + ",\"OrderBy\":\"familyName\",\"Direction\":true},\"userid\":1,\"filter\":" + CatalogJobTests.JsonConvertString(filter) + "}"));
        }

        [Fact]
        public void AFamilyIsSavedWithItsAttributesWhichAreRemovedThenTheFamily()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int size = NewAttribute(service, "j13Size" + suffix), colour = NewAttribute(service, "j13Colour" + suffix);
            Family saved = Save("j13Fam" + suffix, size, colour);
            Assert.True(saved.ID > 0);

            Family read = ServiceHostFixture.Read<Family>(service.Admin("GetAttributesbyFamilyId", "{\"_familyId\":" + saved.ID + "}"));
            // The ids are compared after sorting, so the test does not depend on the order in
            // which the service returns the attributes.
            Assert.Equal(new[] { size, colour }.OrderBy(i => i), read.ProductAttributes.Select(a => a.Id).OrderBy(i => i));
            // Both linked attributes must also appear in the paged association grid, counted by
            // TotalRecordCount.
            Assert.Equal(2, ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAttributeAssociateFamily", "{\"familyId\":" + saved.ID
                + ",\"objsort\":{\"Index\":0,\"RecordPerPage\":10},\"userid\":1,\"filter\":\"\"}")).TotalRecordCount);

            // Removing the colour link must leave size as the family's only attribute and make
            // colour appear among the attributes not associated with the family.
            service.Admin("DeleteAttributebyFamilyId", "{\"_familyId\":" + saved.ID + ",\"_attributeid\":" + colour + "}");
            Assert.Equal(size, ServiceHostFixture.Read<Family>(service.Admin("GetAttributesbyFamilyId", "{\"_familyId\":" + saved.ID + "}")).ProductAttributes.Single().Id);
            Assert.Contains(ServiceHostFixture.Read<ProductAttribute[]>(service.Admin("GetAttributeNotAssociateFamily", "{\"familyId\":" + saved.ID + "}")), a => a.Id == colour);

            // The family's stored name is checked before it is deleted, because afterwards the
            // same read gives nothing.
            Assert.Equal("j13Fam" + suffix, ServiceHostFixture.Read<Family>(service.Admin("GetFamilyInformationbyId", "{\"familyId\":" + saved.ID + ",\"userId\":1}")).Name);
            Assert.Equal(saved.ID, ServiceHostFixture.Read<Family>(service.Admin("DeleteFamily", "{\"_familyId\":" + saved.ID + ",\"_userId\":1}")).ID);
            // After deletion, the information call replies with the JSON literal null, compared
            // here as raw text.
            Assert.Equal("null", service.Admin("GetFamilyInformationbyId", "{\"familyId\":" + saved.ID + ",\"userId\":1}"));
        }

        [Fact]
        public void TheOtherSaveAddsAFamilyThatTheListFinds()
        {
            string name = "j13Fam" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // SaveFamily is a second save operation with its own body shape (objfamily); a
            // positive ID shows that it stored the family.
            int id = ServiceHostFixture.Read<Family>(service.Admin("SaveFamily", "{\"objfamily\":{\"ID\":0,\"Name\":\"" + name + "\",\"IsActive\":true,\"ProductAttributes\":[]},\"userId\":1}")).ID;
            Assert.True(id > 0);
            // The filter selects on familyName with this test's unique name, so Single holds only
            // if the save added exactly one family.
            string filter = "{\"Filter\":{\"Columns\":[{\"ID\":\"familyName\",\"Value\":[\"" + name + "\"],\"StringCondition\":2}]}}";
            Assert.Equal(id, ServiceHostFixture.Read<Family[]>(service.Admin("GetAllFamily", "{\"UserId\":1,\"filter\":" + CatalogJobTests.JsonConvertString(filter) + "}")).Single().ID);
        }

        [Fact]
        public void ATakenOrEmptyNameIsRefused()
        {
            string name = "j13Fam" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(Save(name).ID > 0);
            // A second save under the same name, and then a save with an empty name, are each
            // expected to return ID -1 instead of creating a row.
            Assert.Equal(-1, Save(name).ID);
            Assert.Equal(-1, Save("").ID);
        }

        [Fact]
        public void TheGridPagesFiltersAndHidesInactiveFamilies()
        {
            string prefix = "j13FGrid" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two families share the prefix. With one row per page, page index 1 holds B, the
            // second in ascending name order, while the total still counts both.
            int first = Save(prefix + "A").ID;
            Save(prefix + "B");
            string filter = "{\"Filter\":{\"Columns\":[{\"ID\":\"familyName\",\"Value\":[\"" + prefix + "\"],\"StringCondition\":1}]}}";
            CustomGrid page = Grid(filter, 1, 1);
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal(prefix + "B", page.Family.Single().Name);

            // Deactivating A echoes its id. Afterwards the default grid counts only B, and adding
            // IncludeInActive to the Filter object brings A back with IsActive false.
            Assert.Equal(first.ToString(), ServiceHostFixture.Read<string>(service.Admin("UpdateProductFamilyIsActiveStatusByID", "{\"familyId\":" + first + ",\"IsActive\":false,\"UserID\":1}")));
            Assert.Equal(1, Grid(filter, 0, 10).TotalRecordCount);
            Assert.False(Grid(filter.Replace("{\"Filter\":{", "{\"Filter\":{\"IncludeInActive\":true,"), 0, 10).Family.Single(f => f.ID == first).IsActive);
        }
    }
}
