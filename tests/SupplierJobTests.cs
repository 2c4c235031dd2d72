/*
 * Drives the admin service's supplier calls end to end through the shared ServiceHostFixture and
 * parses each JSON reply with ServiceHostFixture.Read. Save creates a supplier with a fixed
 * address, and Grid pages the supplier list under a filter; the tests build on both. They cover
 * saving, reading, looking up and deleting a supplier, linking a supplier to a product at a
 * location, refusing names, and paging past inactive suppliers. Rows stay in the database between
 * runs, so every name gets a random suffix to keep lookups and counts free of older rows.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Suppliers (ISupplier of AdminService): suppliers, and the suppliers of a product by location.</summary>
    [Collection("Service")]
    public class SupplierJobTests
    {
        private readonly ServiceHostFixture service;

        public SupplierJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// ID 0 asks for a new supplier, and DisplayName is always "Shown " plus the name. The name
        /// is spliced into the JSON as it stands, so it must not contain quotes or backslashes.
        /// </summary>
        private Supplier Save(string name)
        {
            return ServiceHostFixture.Read<Supplier>(service.Admin("UpdateSupplierDetails", "{\"objSupplier\":{\"ID\":0,\"Name\":\"" + name
                + "\",\"DisplayName\":\"Shown " + name + "\",\"IsActive\":true,\"Comment\":\"c\",\"Address\":{\"AddressInfo\":\"1 Main St\","
                + "\"Country\":{\"ID\":234},\"State\":{\"ID\":1},\"City\":{\"Name\":\"Fresno\"},\"ZipCode\":\"93650\"}},\"userID\":1}"));
        }

        /// <summary>
        /// The filter is a JSON document of its own and travels as a string value. That is why it
        /// goes through CatalogJobTests.JsonConvertString instead of being spliced in raw. Rows are
        /// ordered by supplier name.
        /// </summary>
        private CustomGrid Grid(string filter, int page, int rows)
        {
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllSupplierbyPageing", "{\"objPage\":{\"Index\":" + page + ",\"RecordPerPage\":" + rows
                + ",\"OrderBy\":\"suppliername\",\"Direction\":true},\"userId\":1,\"filter\":" + CatalogJobTests.JsonConvertString(filter) + "}"));
        }

        [Fact]
        public void ASupplierIsSavedFoundAndDeleted()
        {
            // Eight hex digits of a new Guid make the name unique. A second save with the same
            // name is refused (see ATakenOrEmptyNameIsRefused).
            string name = "j13Sup" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Supplier saved = Save(name);
            Assert.True(saved.ID > 0);
            // On success, ResultID repeats the new supplier's ID. On refusal it is -1.
            Assert.Equal(saved.ID, saved.ResultID);

            Supplier read = ServiceHostFixture.Read<Supplier>(service.Admin("GetSupplierInfo", "{\"supplierID\":" + saved.ID + ",\"UserId\":1}"));
            Assert.Equal("Shown " + name, read.DisplayName);
            Assert.Equal("Fresno", read.Address.City.Name);
            // The unique name makes autocomplete return exactly one supplier, so Single throws if
            // the lookup finds none or several.
            Assert.Equal(saved.ID, ServiceHostFixture.Read<Supplier[]>(service.Admin("GetSupplierForAutoComplete", "{\"_supplierName\":\"" + name + "\"}")).Single().ID);
            Assert.Contains(ServiceHostFixture.Read<Supplier[]>(service.Admin("GetAllSuplierForDDL", "{}")), s => s.ID == saved.ID);

            Assert.Equal(saved.ID, ServiceHostFixture.Read<Supplier>(service.Admin("DeleteSupplier", "{\"supplierId\":" + saved.ID + ",\"userId\":1}")).ID);
            // After the delete, the raw reply is the JSON literal null rather than an empty
            // supplier, so the text itself is compared instead of going through Read.
            Assert.Equal("null", service.Admin("GetSupplierInfo", "{\"supplierID\":" + saved.ID + ",\"UserId\":1}"));
        }

        [Fact]
        public void AProductGetsASupplierAtALocationThatIsThenRemoved()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int supplierID = Save("j13Sup" + suffix).ID;
            // FinalImport creates a product from an item number that is unique per run. Its reply
            // is a JSON array, and the new product's ID is read from the ItemID of the first
            // element.
            int productID = JArray.Parse(service.Admin("FinalImport", "{\"impObjProduct\":{\"ID\":0,\"ItemNo\":\"J13-S-" + suffix + "\",\"TypeID\":1},\"userID\":1}"))[0].Value<int>("ItemID");
            // This relies on at least one location existing; First throws on an empty list.
            int locationID = ServiceHostFixture.Read<Location[]>(service.Admin("GetAllLocation", "{}")).First().ID;

            // This links the new supplier to the product at that location and records a part
            // number, a UPC and the primary flag.
            Supplier linked = ServiceHostFixture.Read<Supplier>(service.Admin("SaveSupplierInfomation", "{\"objSupplier\":{\"ID\":" + supplierID
                + ",\"Location\":{\"ID\":" + locationID + "},\"PartNo\":\"PN-" + suffix + "\",\"UpcCode\":\"UPC1\",\"IsPrimary\":true},\"_productId\":" + productID + ",\"userId\":1}"));
            Assert.Equal(supplierID, linked.ResultID);
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetProductSupplierbyLocation", "{\"_productId\":" + productID + ",\"_locationId\":" + locationID
                + ",\"objPageSort\":{\"Index\":0,\"RecordPerPage\":10},\"userId\":1,\"filter\":\"\"}"));
            Assert.Equal("PN-" + suffix, grid.Supplier.Single().PartNo);
            // The product is brand new, so the grid for it and the location holds exactly the one
            // link just made.
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal("UPC1", ServiceHostFixture.Read<Supplier>(service.Admin("GetSupplierInfobyId", "{\"supplierId\":" + supplierID + ",\"locationId\":" + locationID
                + ",\"productid\":" + productID + "}")).UpcCode);

            // The delete's reply is not checked; the empty grid that follows is the proof that the
            // link is gone.
            service.Admin("DeleteSupplierProductbyId", "{\"_productId\":" + productID + ",\"_supplierId\":" + supplierID + ",\"_locationId\":" + locationID + ",\"_userId\":1}");
            Assert.Equal(0, ServiceHostFixture.Read<CustomGrid>(service.Admin("GetProductSupplierbyLocation", "{\"_productId\":" + productID + ",\"_locationId\":" + locationID
                + ",\"objPageSort\":{\"Index\":0,\"RecordPerPage\":10},\"userId\":1,\"filter\":\"\"}")).TotalRecordCount);
        }

        [Fact]
        public void ATakenOrEmptyNameIsRefused()
        {
            string name = "j13Sup" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.True(Save(name).ID > 0);
            // The second save reuses a name that now exists, and the third sends an empty name.
            // Both come back with ResultID -1 instead of an ID.
            Assert.Equal(-1, Save(name).ResultID);
            Assert.Equal(-1, Save("").ResultID);
        }

        [Fact]
        public void TheGridPagesFiltersAndHidesInactiveSuppliers()
        {
            string prefix = "j13SGrid" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int first = Save(prefix + "A").ID;
            Save(prefix + "B");
            // The filter targets the suppliername column with the prefix as its value, and it
            // matches both A and B, as the count of 2 below shows.
            string filter = "{\"Filter\":{\"Columns\":[{\"ID\":\"suppliername\",\"Value\":[\"" + prefix + "\"],\"StringCondition\":1}]}}";
            // Page index 1 with one row per page gives the second row in name order. That is
            // prefix+"B", while the total still counts both matches.
            CustomGrid page = Grid(filter, 1, 1);
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal(prefix + "B", page.Supplier.Single().Name);

            // Deactivating A replies with A's ID in ResultID.
            Assert.Equal(first, ServiceHostFixture.Read<Supplier>(service.Admin("UpdateSupplierIsActiveStatus", "{\"supplierId\":" + first + ",\"isActive\":false,\"userId\":1}")).ResultID);
            // By default the grid leaves out inactive suppliers, so only B still counts.
            Assert.Equal(1, Grid(filter, 0, 10).TotalRecordCount);
            // The Replace inserts "IncludeInActive":true as the first property of the Filter
            // object. A then comes back, marked inactive.
            Assert.False(Grid(filter.Replace("{\"Filter\":{", "{\"Filter\":{\"IncludeInActive\":true,"), 0, 10).Supplier.Single(s => s.ID == first).IsActive);
        }
    }
}
