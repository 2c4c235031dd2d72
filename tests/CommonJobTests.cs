using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Common (ICommon of AdminService): a user's dashboard tiles and the configuration settings.</summary>
    [Collection("Service")]
    public class CommonJobTests
    {
        private readonly ServiceHostFixture service;

        public CommonJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Both tile lists take the same body and reply through JobReply.Result, so one helper
        /// reads either.
        /// </summary>
        private Dashboard[] Tiles(string operation, int user)
        {
            return ServiceHostFixture.Read<Dashboard[]>(JobReply.Result(service.Admin(operation, "{\"userID\":" + user + "}"), operation));
        }

        [Fact]
        public void AUserChoosesAndDropsDashboardTiles()
        {
            // Eight hex characters of a GUID keep the name and e-mail new on every run.
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int user = ServiceHostFixture.Read<User>(service.Admin("SaveUserDetails", "{\"objUser\":{\"Name\":\"j10Dash" + suffix
                + "\",\"EmailID\":\"j10d" + suffix + "@x.local\",\"Password\":\"Pass@123\",\"UserGroupID\":2,\"RoleID\":1,\"IsActive\":true},\"UserId\":1}")).ID;
            // A new user has no tiles yet: the result is the JSON literal null, not an empty
            // array.
            Assert.Equal("null", JobReply.Result(service.Admin("GetDashboardByUserID", "{\"userID\":" + user + "}"), "GetDashboardByUserID"));

            // Saved against position order, so the listing checked below is not just save order.
            service.Admin("SaveDashBoardItems", "{\"userID\":" + user + ",\"itemID\":3,\"position\":2}");
            service.Admin("SaveDashBoardItems", "{\"userID\":" + user + ",\"itemID\":1,\"position\":1}");
            Dashboard[] chosen = Tiles("GetDashboardByUserID", user);
            Assert.Equal(new[] { 1, 3 }, chosen.Select(d => d.ID));
            Assert.True(chosen[0].TotalCount > 0);
            Assert.DoesNotContain(Tiles("GetDisassociatedDashBoardItemsByUserID", user), d => d.ID == 1 || d.ID == 3);

            // The wrapped reply carries the dropped item's ID.
            Assert.Equal(3, (int)JobReply.Wrapped(service.Admin("DeleteDashBoardItems", "{\"id\":3,\"userID\":" + user + "}"), "DeleteDashBoardItems")["ID"]);
            Assert.Equal(new[] { 1 }, Tiles("GetDashboardByUserID", user).Select(d => d.ID));
        }

        [Fact]
        public void TheConfigurationSettingsNameTheMailServer()
        {
            SiteSetting[] settings = ServiceHostFixture.Read<SiteSetting[]>(JobReply.Result(service.Admin("ConfigurationGetSiteSettings", "{}"), "ConfigurationGetSiteSettings"));
            Assert.Equal("127.0.0.1", settings.Single(s => s.Name == "Smtp Server").Value);
        }
    }
}
