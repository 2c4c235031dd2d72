using System.Net;
using RenreBex.BO.Bulk;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Bulk data (IBulk of AdminService). BulkSearchQueryFactory builds T-SQL (DECLARE @GroupId ...),
    /// which MariaDB refuses: a product or category search answers 500; a search for anything else
    /// builds no query and answers the details it was given, without results.
    /// </summary>
    [Collection("Service")]
    public class BulkJobTests
    {
        private readonly ServiceHostFixture service;

        public BulkJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void ABulkSearchAnswersOnlyWhereItBuildsNoTSql()
        {
            Details answer = ServiceHostFixture.Read<Details>(service.Admin("GetBulkData", "{\"objBulk\":{\"UserID\":1}}"));
            Assert.Equal(1, answer.UserID);
            Assert.Null(answer.ResultBefore);
            WebException error = Assert.Throws<WebException>(() => service.Admin("GetBulkData",
                "{\"objBulk\":{\"What\":16,\"Facets\":[],\"UserID\":1,\"PageingSorting\":{\"Index\":0,\"RecordPerPage\":10}}}"));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
        }
    }
}
