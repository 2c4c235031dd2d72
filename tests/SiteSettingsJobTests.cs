/*
 * Drives the site setting, country, store front and meta data operations of AdminService through
 * the shared service fixture, building JSON by hand and reading replies as data contracts. Some
 * wrapped replies are read through JobReply. Stores and settings are named with a random eight
 * character suffix, so duplicate-name checks and name filters only meet this run's rows. The tests
 * save values holding &, ' and < and expect them back unchanged.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using RenreBex.BO;
using Xunit;
using Setting = RenreBex.BO.SiteSettings.SiteSetting;
using SettingGroup = RenreBex.BO.SiteSettings.SiteSettingGroupType;

namespace RenreBex.Tests
{
    /// <summary>Job Site settings (ISiteSettings of AdminService): setting groups, countries, store fronts and
    /// their inventory, meta data.</summary>
    [Collection("Service")]
    public class SiteSettingsJobTests
    {
        private readonly ServiceHostFixture service;

        public SiteSettingsJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void SettingsAreReadByGroupAndSaved()
        {
            // The Mail group is found by name, and its id is then used to load that group's
            // settings.
            SettingGroup mail = ServiceHostFixture.Read<SettingGroup[]>(service.Admin("GetAllSiteSettingGroupType", "{\"userId\":1}")).Single(g => g.Name == "Mail");
            SettingGroup group = ServiceHostFixture.Read<SettingGroup>(service.Admin("GetAllSiteSettingsByGroupID", "{\"groupID\":" + mail.GroupTypeID + ",\"userId\":1}"));
            Assert.Equal("127.0.0.1", group.SiteSettings.Single(s => s.Name == "Smtp Server").Value);

            string name = "j10Conf" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The reply is ignored; the value is checked by reading all settings back below.
            service.Admin("SaveSiteSettings", "{\"objsite\":[{\"Name\":\"" + name + "\",\"Value\":\"Tom & Jerry's\"}]}");
            SiteSetting setting = ServiceHostFixture.Read<SiteSetting[]>(JobReply.Result(service.Admin("GetSiteSettings", "{}"), "GetSiteSettings")).Single(s => s.Name == name);
            Assert.Equal("Tom & Jerry's", setting.Value);
            // The setting is updated by the ID read above. Setting is the SiteSettings type, not
            // the SiteSetting read on the line before.
            Setting saved = ServiceHostFixture.Read<Setting>(service.Admin("SaveAndUpdateSiteSetting", "{\"objInfo\":[{\"ID\":" + setting.ID + ",\"Value\":\"<b>\"}],\"userId\":1}"));
            Assert.Equal(1, saved.resultId);
            Assert.Equal("<b>", saved.Value);
        }

        [Fact]
        public void CountriesPageAndKeepTheirDefault()
        {
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllCountryforSiteSettings",
                "{\"objPage\":{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"ContryName\",\"Direction\":false},\"userId\":1,\"filter\":\"\"}"));
            Assert.Equal("United States", grid.Countries[0].Name);
            // The reply is the country's id as text.
            Assert.Equal("234", (string)JobReply.Wrapped(service.Admin("UpdateCountryIsDefaultStatusbyId", "{\"countryID\":234,\"IsDefault\":true,\"UserID\":1}"), "UpdateCountryIsDefaultStatusbyId"));
            Assert.Equal("2", (string)JobReply.Wrapped(service.Admin("UpdateCountryIsActiveStatusbyId", "{\"countryID\":2,\"IsActive\":true,\"UserID\":1}"), "UpdateCountryIsActiveStatusbyId"));
            Assert.True(ServiceHostFixture.Read<Country[]>(service.Admin("GetCountryList", "{}")).Single(c => c.ID == 234).IsDefault);
        }

        /// <summary>
        /// Every store gets the same address, stock management with a cart limit of 9, and product
        /// 1 with quantity 4.
        /// </summary>
        private StoreFront SaveStore(int id, string name)
        {
            return ServiceHostFixture.Read<StoreFront>(service.Admin("SaveStoreFrontDetails", "{\"objStoreFront\":{\"ID\":" + id + ",\"Name\":\"" + name
                + "\",\"City\":\"Reno\",\"State\":{\"ID\":2},\"Country\":{\"ID\":234},\"IsActive\":true,\"Inventory\":{\"IsManageStock\":true,\"MaxQtyCart\":\"9\"},"
                + "\"Products\":[{\"ID\":1,\"Quantity\":4}]},\"userId\":1}"));
        }

        /// <summary>
        /// The filter is JSON inside the string member filter, so its quotes are escaped twice. The
        /// int includeInActive goes into that JSON as it stands, 0 or 1.
        /// </summary>
        private CustomGrid Stores(string prefix, int recordPerPage, int includeInActive)
        {
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetManageStoreFronts",
                "{\"objPage\":{\"Index\":0,\"RecordPerPage\":" + recordPerPage + ",\"OrderBy\":\"StoreName\",\"Direction\":true},\"userId\":1,\"filter\":\""
                + "{\\\"Filter\\\":{\\\"Columns\\\":[{\\\"ID\\\":\\\"StoreName\\\",\\\"Value\\\":[\\\"" + prefix + "\\\"]}],\\\"IncludeInActive\\\":" + includeInActive + "}}\"}"));
        }

        [Fact]
        public void StoreFrontsPageChangeStatusKeepInventoryAndAreDeleted()
        {
            string prefix = "j10Store" + Guid.NewGuid().ToString("N").Substring(0, 8);
            StoreFront a = SaveStore(0, prefix + "a");
            // The & in this name checks that it survives the save and the lookup.
            StoreFront b = SaveStore(0, prefix + "b Bits & Bobs");
            Assert.Equal(-1, SaveStore(0, prefix + "a").ID);
            Assert.True(a.Inventory.IsManageStock);
            Assert.Equal("9", a.Inventory.MaxQtyCart);

            // With one row per page in ascending StoreName order, the a store comes first while
            // the total stays at 2.
            CustomGrid page = Stores(prefix, 1, 0);
            Assert.Equal(a.ID, page.StoreFront.Single().ID);
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal(prefix + "b Bits & Bobs", ServiceHostFixture.Read<StoreFront>(service.Admin("GetStoreFrontDetailsById", "{\"storeId\":" + b.ID + ",\"filter\":\"\",\"userId\":1}")).Name);

            Assert.False(ServiceHostFixture.Read<StoreFront>(service.Admin("UpdateStoreIsActiveStatus", "{\"storeId\":" + b.ID + ",\"isActive\":false,\"userId\":1}")).IsActive);
            // Once b is inactive, a filter that leaves out inactive stores counts only a.
            Assert.Equal(1, Stores(prefix, 10, 0).TotalRecordCount);
            Assert.Equal(2, Stores(prefix, 10, 1).TotalRecordCount);

            // Product 1 gets quantity 7 in place of 4, and product 2 is added with 3. The reply is
            // ignored.
            service.Admin("SaveAndUpdateProductInventry", "{\"objStoreFront\":{\"ID\":" + a.ID + ",\"Products\":[{\"ID\":1,\"Quantity\":7},{\"ID\":2,\"Quantity\":3}]},\"userId\":1}");
            CustomGrid inventory = ServiceHostFixture.Read<CustomGrid>(JobReply.Result(service.Admin("GetProductInventoryDetailbyStoreFrontId",
                "{\"StoreFrontId\":" + a.ID + ",\"objPageSort\":{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"productID\",\"Direction\":true},\"UserId\":1,\"filter\":\"\"}"), "GetProductInventoryDetailbyStoreFrontId"));
            Assert.Equal(2, inventory.TotalRecordCount);
            JToken details = JobReply.Wrapped(service.Admin("ProductInventoryDetilsByStorefrontId", "{\"id\":" + a.ID + ",\"userId\":1}"), "ProductInventoryDetilsByStorefrontId");
            // The quantities are sorted so that the server's order does not matter.
            Assert.Equal(new[] { 7, 3 }, details["Products"].Select(p => (int)p["Quantity"]).OrderByDescending(q => q));

            Assert.Equal(a.ID.ToString(), ServiceHostFixture.Read<string>(service.Admin("DeleteStoreFront", "{\"storeid\":" + a.ID + ",\"userid\":1}")));
            // A second delete of the same store answers 0.
            Assert.Equal("0", ServiceHostFixture.Read<string>(service.Admin("DeleteStoreFront", "{\"storeid\":" + a.ID + ",\"userid\":1}")));
            // Only b remains, even when inactive stores are counted.
            Assert.Equal(1, Stores(prefix, 10, 1).TotalRecordCount);
        }

        [Fact]
        public void GlobalMetaDataIsSavedAndRead()
        {
            string name = "j10Meta" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Setting saved = ServiceHostFixture.Read<Setting>(service.Admin("SaveGlobalMetaDataSetting",
                "{\"objsite\":[{\"ID\":0,\"Name\":\"" + name + "\",\"Value\":\"kids' boots & laces\"}],\"userId\":1}"));
            Assert.Equal(name, saved.Name);
            // The global setting is expected among those read for meta id 1 of meta type 2.
            Setting[] forCategory = ServiceHostFixture.Read<Setting[]>(service.Admin("GetProductAndCategoryMetaDataSettingByID",
                "{\"metaID\":1,\"metatype\":2,\"filter\":\"\",\"userId\":1}"));
            Assert.Equal("kids' boots & laces", forCategory.Single(s => s.Name == name).Value);
        }
    }
}
