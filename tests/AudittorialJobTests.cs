/*
 * Creates a user group with a unique name, renames it once and reads its audit trail back. The
 * trail should hold exactly that one change, attributed to user 1. A column filter on IsActive,
 * which the rename did not touch, gives the reply text "null".
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Audit trail (IAudittorial of AdminService): the changes recorded for one entity.</summary>
    [Collection("Service")]
    public class AudittorialJobTests
    {
        private readonly ServiceHostFixture service;

        public AudittorialJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void ARenamedUserGroupShowsInItsAuditTrail()
        {
            string name = "j10Aud" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int id = ServiceHostFixture.Read<UserGroup>(service.Admin("SaveAndUpdateUserGroupDetails",
                "{\"objUserGroup\":{\"ID\":0,\"Name\":\"" + name + "\",\"IsActive\":true},\"userId\":1}")).ID;
            // The update reuses the new ID and appends "x", so only the name changes.
            service.Admin("SaveAndUpdateUserGroupDetails", "{\"objUserGroup\":{\"ID\":" + id + ",\"Name\":\"" + name + "x\",\"IsActive\":true},\"userId\":1}");

            // AuditTypeID 12: user groups.
            Auditorial change = ServiceHostFixture.Read<Auditorial[]>(service.Admin("GetAuditorialByTypeID",
                "{\"TypeID\":" + id + ",\"AuditTypeID\":12,\"Filter\":\"\",\"IsAsc\":true}")).Single();
            Assert.Equal(name, change.OldValue);
            Assert.Equal(name + "x", change.NewValue);
            Assert.Equal("Administrator", change.UserName);
            // The Filter value is a JSON string inside the request, hence the escaped quotes.
            Assert.Equal("null", service.Admin("GetAuditorialByTypeID",
                "{\"TypeID\":" + id + ",\"AuditTypeID\":12,\"Filter\":\"{\\\"Filter\\\":{\\\"Columns\\\":[{\\\"ID\\\":\\\"auditColumnName\\\",\\\"Value\\\":[\\\"IsActive\\\"]}]}}\",\"IsAsc\":true}"));
        }
    }
}
