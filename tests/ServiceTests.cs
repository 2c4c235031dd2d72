using System.Net;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    [Collection("Service")]
    public class ServiceTests
    {
        private readonly ServiceHostFixture service;

        public ServiceTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// The JSON members come in another order than the parameters, so each part must be read by
        /// its name: a page of one country out of the two that the seed holds.
        /// </summary>
        [Fact]
        public void AdminServiceReadsEveryParameterOfAWrappedJsonRequest()
        {
            string reply = service.Admin("GetAllCountryforSiteSettings",
                "{\"filter\":\"\",\"userId\":1,\"objPage\":{\"Index\":1,\"RecordPerPage\":1,\"OrderBy\":\"ContryName\",\"Direction\":true}}");
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(reply);
            Assert.Single(grid.Countries);
            Assert.Equal(2, grid.TotalRecordCount);
        }

        /// <summary>
        /// Mono's web encoder fails on a body it cannot read (here an empty one) in the listener loop, which
        /// ended the process; the host answers it 500, as a failing operation, and serves the next call.
        /// </summary>
        [Fact]
        public void AnEmptyBodyIsAnswered500AndTheNextCallIsServed()
        {
            WebException error = Assert.Throws<WebException>(() => service.Admin("GetCountryList", ""));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
            Assert.NotEmpty(ServiceHostFixture.Read<Country[]>(service.Admin("GetCountryList", "{}")));
        }

        [Fact]
        public void TheSeededAdministratorLogsIn()
        {
            Shopper shopper = ServiceHostFixture.Read<Shopper>(service.Admin("Login",
                "{\"objBOShopper\":{\"EmailID\":\"admin@renrebex.local\",\"Password\":\"Admin@123\"}}"));
            Assert.Equal(1, shopper.ID);
            Assert.NotEmpty(shopper.Modules);
            Assert.Equal("null", service.Admin("Login", "{\"objBOShopper\":{\"EmailID\":\"admin@renrebex.local\",\"Password\":\"wrong\"}}"));
        }
    }
}
