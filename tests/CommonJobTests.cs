/*
 * Drives the Common job of the admin service through the shared service host. A fresh user chooses
 * dashboard tiles, reads them back and drops one. The site settings are checked for the local mail
 * server, and a mail built by the business layer must reach the SMTP sink with the customer's name
 * HTML-encoded. The class fixture starts that sink, and each test makes its own rows with a random
 * suffix so runs on the shared host do not collide.
 */
using System;
using System.Linq;
using System.Threading;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Common (ICommon of AdminService): a user's dashboard tiles and the configuration settings.</summary>
    [Collection("Service")]
    public class CommonJobTests : IClassFixture<SmtpSink>
    {
        private readonly ServiceHostFixture service;
        private readonly SmtpSink sink;

        public CommonJobTests(ServiceHostFixture service, SmtpSink sink)
        {
            this.service = service;
            this.sink = sink;
        }

        /// <summary>
        /// Calls an operation whose only argument is userID and unwraps that operation's result
        /// from the reply as tiles; used for both the chosen and the still-free tiles.
        /// </summary>
        private Dashboard[] Tiles(string operation, int user)
        {
            return ServiceHostFixture.Read<Dashboard[]>(JobReply.Result(service.Admin(operation, "{\"userID\":" + user + "}"), operation));
        }

        [Fact]
        public void AUserChoosesAndDropsDashboardTiles()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int user = ServiceHostFixture.Read<User>(service.Admin("SaveUserDetails", "{\"objUser\":{\"Name\":\"j10Dash" + suffix
                + "\",\"EmailID\":\"j10d" + suffix + "@x.local\",\"Password\":\"Pass@123\",\"UserGroupID\":2,\"RoleID\":1,\"IsActive\":true},\"UserId\":1}")).ID;
            // A new user has no tiles yet, and the result is the JSON literal null rather than an
            // empty array.
            Assert.Equal("null", JobReply.Result(service.Admin("GetDashboardByUserID", "{\"userID\":" + user + "}"), "GetDashboardByUserID"));

            // Item 3 at position 2 is saved before item 1 at position 1, so the expected 1, 3
            // order of the next read follows position, not insertion.
            service.Admin("SaveDashBoardItems", "{\"userID\":" + user + ",\"itemID\":3,\"position\":2}");
            service.Admin("SaveDashBoardItems", "{\"userID\":" + user + ",\"itemID\":1,\"position\":1}");
            Dashboard[] chosen = Tiles("GetDashboardByUserID", user);
            Assert.Equal(new[] { 1, 3 }, chosen.Select(d => d.ID));
            Assert.True(chosen[0].TotalCount > 0);
            // The disassociated list is the complement of the chosen one: neither chosen tile may
            // appear in it.
            Assert.DoesNotContain(Tiles("GetDisassociatedDashBoardItemsByUserID", user), d => d.ID == 1 || d.ID == 3);

            // The delete reply wraps the ID of the removed tile.
            Assert.Equal(3, (int)JobReply.Wrapped(service.Admin("DeleteDashBoardItems", "{\"id\":3,\"userID\":" + user + "}"), "DeleteDashBoardItems")["ID"]);
            Assert.Equal(new[] { 1 }, Tiles("GetDashboardByUserID", user).Select(d => d.ID));
        }

        [Fact]
        public void TheConfigurationSettingsNameTheMailServer()
        {
            SiteSetting[] settings = ServiceHostFixture.Read<SiteSetting[]>(JobReply.Result(service.Admin("ConfigurationGetSiteSettings", "{}"), "ConfigurationGetSiteSettings"));
            Assert.Equal("127.0.0.1", settings.Single(s => s.Name == "Smtp Server").Value);
        }

        [Fact]
        public void AMailKeepsTheCustomerNameEncodedInItsHtmlBody()
        {
            // The seeded "Account Activated" template greets @Model.Name, the customer's name.
            Order order = new Order { Customer = new BO.Customer.Detail { EmailID = "ann@j10.test",
                Entity = new[] { new BO.Customer.Entity { EntityTypeID = 2, Value = "Lee & Sons <Austin>" } } } };
            new RenreBex.BLL.CommonClass().SendMail("Account Activated Template", "ann@j10.test", order, "", 1);
            // The sink may print the message after SendMail returns, so its output is polled up to
            // 50 times at 100 ms, about five seconds; "Lee &" matches the encoded "Lee &amp;" too.
            for (int i = 0; i < 50 && !sink.Received.Contains("Lee &"); i++)
                Thread.Sleep(100);
            // The entity of type 2 with "&", "<" and ">" must appear in the greeting as &amp;,
            // &lt; and &gt;.
            Assert.Contains("<p>Hello Lee &amp; Sons &lt;Austin&gt;, your account", sink.Received);
        }
    }
}
