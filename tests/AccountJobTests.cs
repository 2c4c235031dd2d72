/*
 * Drives the Account operations of the admin service through the shared host and checks what each
 * one answers. Each test builds its JSON request by hand, sends it with service.Admin and reads
 * the reply with ServiceHostFixture.Read. A GUID fragment in every email, company or setting name
 * keeps the rows apart from earlier runs and from other tests. Some operations wrap their answer
 * in an {operation}Result member. JobReply pulls that member out as JSON text before it is read.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Account (IAccount of AdminService): registration, login, site settings, users.</summary>
    [Collection("Service")]
    public class AccountJobTests
    {
        private readonly ServiceHostFixture service;

        public AccountJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void ARegisteredShopperLogsInAndATakenEmailIsRefused()
        {
            string email = "j10acc" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@x.local";
            string shopper = "{\"FirstName\":\"Ann\",\"LastName\":\"Lee\",\"EmailID\":\"" + email + "\",\"Password\":\"Pass@123\"}";
            // A new shopper comes back with the ID of its new row, so any positive ID means the
            // registration was stored.
            Shopper registered = ServiceHostFixture.Read<Shopper>(service.Admin("ShopperRegisteration", "{\"objShopper\":" + shopper + ",\"userId\":1}"));
            Assert.True(registered.ID > 0);

            Shopper login = ServiceHostFixture.Read<Shopper>(service.Admin("Login",
                "{\"objBOShopper\":{\"EmailID\":\"" + email + "\",\"Password\":\"Pass@123\"}}"));
            Assert.Equal(registered.ID, login.ID);

            // Registering the same email again is refused with a Shopper whose ID is -1, not with
            // an error reply.
            Assert.Equal(-1, ServiceHostFixture.Read<Shopper>(service.Admin("ShopperRegisteration", "{\"objShopper\":" + shopper + ",\"userId\":1}")).ID);
            // GetAllUser wraps its list, so JobReply.Result takes out the array text before Read
            // turns it into shoppers.
            Assert.Contains(ServiceHostFixture.Read<Shopper[]>(JobReply.Result(service.Admin("GetAllUser", "{\"userId\":1}"), "GetAllUser")),
                s => s.ID == registered.ID);
        }

        [Fact]
        public void ACompanyAndItsShopperRegisterTogether()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            // One call stores both the company with its nested address and the shopper, and
            // answers the shopper carrying the new company's ID.
            Shopper shopper = ServiceHostFixture.Read<Shopper>(service.Admin("RegistrationCompanyAndShopper",
                "{\"objCompany\":{\"Name\":\"j10Co" + suffix + "\",\"Address\":{\"AddressInfo\":\"1 Main\",\"City\":{\"Name\":\"Austin\"},"
                + "\"State\":{\"ID\":3},\"Country\":{\"ID\":234},\"PhoneNumber\":\"555\",\"ZipCode\":\"73301\"}},"
                + "\"objShopper\":{\"FirstName\":\"Bo\",\"LastName\":\"Ray\",\"EmailID\":\"j10co" + suffix + "@x.local\",\"Password\":\"Pass@123\"},\"userId\":1}"));
            Assert.True(shopper.ID > 0);
            Assert.True(shopper.Company.ID > 0);
            // Reading the company back by that ID shows that the nested city was stored with it.
            Company company = ServiceHostFixture.Read<Company>(service.Admin("GetCompanydetailsbyID", "{\"CompanyId\":" + shopper.Company.ID + "}"));
            Assert.Equal("Austin", company.Address.City.Name);
        }

        [Fact]
        public void ASavedSiteSettingIsRead()
        {
            string name = "j10Setting" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // SaveSiteSettings answers the string "1" inside its wrapper for the single setting
            // saved here.
            string saved = (string)JobReply.Wrapped(service.Admin("SaveSiteSettings", "{\"objsite\":[{\"Name\":\"" + name + "\",\"Value\":\"on\"}]}"), "SaveSiteSettings");
            Assert.Equal("1", saved);
            SiteSetting[] settings = ServiceHostFixture.Read<SiteSetting[]>(JobReply.Result(service.Admin("GetSiteSettings", "{}"), "GetSiteSettings"));
            // Single also checks that the unique name was saved once and not duplicated.
            Assert.Equal("on", settings.Single(s => s.Name == name).Value);
        }
    }

    /// <summary>The result of an operation whose reply is wrapped ({"OperationResult": ...}), as JSON text
    /// with its dates left as the service wrote them.</summary>
    internal static class JobReply
    {
        /// <summary>
        /// DateParseHandling.None keeps date strings exactly as the service wrote them, so the text
        /// later passed to Read is unchanged. The JObject indexer gives null when no member named
        /// operation + "Result" exists.
        /// </summary>
        public static JToken Wrapped(string reply, string operation)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(reply)) { DateParseHandling = DateParseHandling.None })
            {
                return JObject.Load(reader)[operation + "Result"];
            }
        }

        /// <summary>
        /// Serializes the unwrapped member compactly, e.g. {"GetAllUserResult":[{"ID":5}]} gives
        /// [{"ID":5}].
        /// </summary>
        public static string Result(string reply, string operation)
        {
            return Wrapped(reply, operation).ToString(Formatting.None);
        }
    }
}
