/*
 * Exercises the admin service's website operations through the shared host fixture. Each call
 * names an operation and sends a hand-built JSON body, and the reply is unpacked with the
 * fixture's Result or Read. Every test first saves a website under a fresh GUID-based name, then
 * checks it through details lookups, the filtered grid, the settings list and the country list.
 * Because of the unique names, exact-name grid filters match only that test's row.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;
using DealerWebsite = RenreBex.BO.DealerPortal.Website;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Websites (IWebsite of AdminService) through the host: dealer websites, their user groups,
    /// site settings and countries.
    /// </summary>
    [Collection("Service")]
    public class WebsiteJobTests
    {
        /// <summary>
        /// Paging object sent with every website grid request: first page (index 0), ten rows,
        /// ordered by Name.
        /// </summary>
        private const string Page = "{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"Name\",\"Direction\":true}";
        private readonly ServiceHostFixture service;

        public WebsiteJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Id 0 creates a website, and an existing id updates it. The default groups array links
        /// group 1, while "[]" leaves the website with no groups. The name is spliced into the JSON
        /// unescaped, so it must contain no quote or backslash.
        /// </summary>
        private DealerWebsite Save(int id, string name, string groups = "[{\"ID\":1}]")
        {
            return ServiceHostFixture.Result<DealerWebsite>(service.Admin("SaveAndUpdateWebsite",
                "{\"websitebo\":{\"ID\":" + id + ",\"Name\":\"" + name + "\",\"Description\":\"Parts & more\",\"IsActive\":true,\"Group\":" + groups + "},\"userid\":1}"));
        }

        /// <summary>A grid filter on the Name column (exact), as JSON inside a JSON string.</summary>
        private static string NameFilter(string name, bool includeInActive)
        {
            // Quotes are backslash-escaped because this filter travels as a string value inside
            // the outer request JSON. The flag is sent as 1 or 0, so includeInActive false yields
            // "IncludeInActive":0 inside Filter.
            return "{\\\"Filter\\\":{\\\"Columns\\\":[{\\\"ID\\\":\\\"Name\\\",\\\"Value\\\":[\\\"" + name + "\\\"],\\\"StringCondition\\\":2}],\\\"IncludeInActive\\\":"
                + (includeInActive ? 1 : 0) + "}}";
        }

        private CustomGrid Grid(string name, bool includeInActive)
        {
            // When no row matches the filter, the reply reads back as null, which the inactive and
            // deleted checks rely on.
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllWebsites",
                "{\"websiteId\":0,\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"" + NameFilter(name, includeInActive) + "\"}"));
        }

        [Fact]
        public void AWebsiteIsSavedWithItsUserGroupsAndFoundInTheGrid()
        {
            // The "N" format gives 32 hex digits without hyphens, so the name is unique per run
            // and needs no JSON escaping.
            string name = "Site " + Guid.NewGuid().ToString("N");
            DealerWebsite saved = Save(0, name);
            // A resultId of 1 marks a successful save, and -1 marks a refusal.
            Assert.Equal(1, saved.resultId);
            Assert.Equal("Parts & more", saved.Description);

            DealerWebsite details = ServiceHostFixture.Read<DealerWebsite>(service.Admin("GetWebsiteDetailsByID", "{\"WebsiteId\":" + saved.ID + "}"));
            Assert.Equal(name, details.Name);
            // The details carry exactly the one group sent by the default groups argument.
            Assert.Equal(1, Assert.Single(details.Group).ID);

            CustomGrid grid = Grid(name, false);
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal(saved.ID, Assert.Single(grid.Website).ID);

            // After an update with an empty groups array, Group reads back as null rather than as
            // an empty list.
            Assert.Equal(1, Save(saved.ID, name + " renamed", "[]").resultId);
            Assert.Null(ServiceHostFixture.Read<DealerWebsite>(service.Admin("GetWebsiteDetailsByID", "{\"WebsiteId\":" + saved.ID + "}")).Group);
        }

        [Fact]
        public void AnEmptyOrTakenWebsiteNameIsRefused()
        {
            string name = "Site " + Guid.NewGuid().ToString("N");
            Save(0, name);
            // Saving the same name again is refused, and so is a whitespace-only name.
            Assert.Equal(-1, Save(0, name).resultId);
            Assert.Equal(-1, Save(0, " ").resultId);
        }

        [Fact]
        public void AnInactiveWebsiteLeavesTheSettingsListAndTheDefaultGridAndADeletedOneIsGone()
        {
            string name = "Site " + Guid.NewGuid().ToString("N");
            int id = Save(0, name).ID;
            Assert.Equal(id, ServiceHostFixture.Result<DealerWebsite>(service.Admin("WebsiteIsActiveStatus", "{\"websiteId\":" + id + ",\"userId\":1,\"isActive\":false}")).ID);

            // Once deactivated, the website is left out of the settings list and the default grid.
            // It is still counted when inactive rows are included.
            Assert.DoesNotContain(ServiceHostFixture.Read<DealerWebsite[]>(service.Admin("GetAllWebsiteForSettings", "{\"websiteid\":0,\"userid\":1}")), w => w.ID == id);
            Assert.Null(Grid(name, false));
            Assert.Equal(1, Grid(name, true).TotalRecordCount);

            Assert.Equal(id, ServiceHostFixture.Read<DealerWebsite>(service.Admin("DeleteWebsite", "{\"websiteId\":" + id + "}")).ID);
            // After deletion, the raw reply text is the literal "null", checked before any
            // deserializing.
            Assert.Equal("null", service.Admin("GetWebsiteDetailsByID", "{\"WebsiteId\":" + id + "}"));
            Assert.Null(Grid(name, true));
        }

        [Fact]
        public void AWebsiteKeepsItsOwnSettingValuesAndCountryStatus()
        {
            int id = Save(0, "Site " + Guid.NewGuid().ToString("N")).ID;
            DealerWebsite settings = ServiceHostFixture.Read<DealerWebsite>(service.Admin("GetAllSettingByWebsiteId", "{\"websiteId\":" + id + ",\"groupId\":0}"));
            // Requires at least one setting. Its ConfigID and DataTypeID identify the value to
            // override for this website.
            RenreBex.BO.DealerPortal.SiteSettingWebsite first = settings.SitesettngWebsite[0];

            // The value holds <, & and > so that the check below proves it round-trips unchanged.
            string saved = service.Admin("SaveAndUpdateDealerSetting", "{\"objInfo\":{\"ID\":" + id + ",\"SiteSettings\":[{\"ID\":0,\"ConfigID\":" + first.ConfigID
                + ",\"DataTypeID\":" + first.DataTypeID + ",\"Value\":\"<own & value>\"}]},\"userId\":1}");
            Assert.Equal(id, ServiceHostFixture.Read<DealerWebsite>(saved).ID);
            settings = ServiceHostFixture.Read<DealerWebsite>(service.Admin("GetAllSettingByWebsiteId", "{\"websiteId\":" + id + ",\"groupId\":0}"));
            Assert.Equal("<own & value>", settings.SitesettngWebsite.Single(s => s.ConfigID == first.ConfigID).Value);

            // RecordPerPage 1 returns a single country, while TotalRecordCount still reports every
            // match.
            string countries = "{\"objPage\":{\"Index\":0,\"RecordPerPage\":1,\"OrderBy\":\"ContryName\",\"Direction\":true},\"websiteId\":" + id + ",\"userId\":1,\"filter\":\"\"}";
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllCountryforWebSiteSettings", countries));
            Country country = Assert.Single(grid.Countries);
            Assert.True(grid.TotalRecordCount >= 2);
            Assert.Equal("Country deactivated", ServiceHostFixture.Result<string>(service.Admin("UpdateCountryIsActivebyIDandWebsiteID",
                "{\"countryID\":" + country.ID + ",\"IsActive\":false,\"WebsiteId\":" + id + ",\"typeId\":1,\"UserID\":1}")));
            // Re-reading the same one-row page shows that country as inactive for this website.
            Assert.False(Assert.Single(ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllCountryforWebSiteSettings", countries)).Countries).IsActive);
        }
    }
}
