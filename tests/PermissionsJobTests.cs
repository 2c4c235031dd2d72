/*
 * Checks the permission admin operations in one test. It creates a uniquely named permission,
 * grants it to role 1, takes it back and deletes it, in that order, because each step reads the
 * state the one before left behind. Requests are JSON strings built by hand rather than serialized
 * objects.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Permissions (IPermissions of AdminService): permissions and which role holds them.</summary>
    [Collection("Service")]
    public class PermissionsJobTests
    {
        private readonly ServiceHostFixture service;

        public PermissionsJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Returns the ID of the saved permission. ID 0 asks for a new row, and the test expects a
        /// refused save to answer ID -1.
        /// </summary>
        private int SavePermission(int id, string name)
        {
            return ServiceHostFixture.Read<Permission>(service.Admin("SavePermission",
                "{\"objPermission\":{\"ID\":" + id + ",\"Name\":\"" + name + "\",\"CreatedByID\":1,\"ModifiedByID\":1}}")).ID;
        }

        [Fact]
        public void APermissionIsSavedGivenToARoleTakenAwayAndDeleted()
        {
            string name = "j10Perm" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int id = SavePermission(0, name);
            Assert.True(id > 0);
            Assert.Equal(name, ServiceHostFixture.Read<Permission>(service.Admin("GetPermissionByID", "{\"id\":" + id + "}")).Name);
            // Saving the same name again and saving a blank name both give -1, so names must be
            // unique and not blank.
            Assert.Equal(-1, SavePermission(0, name));
            Assert.Equal(-1, SavePermission(0, " "));

            // ViewPermissions reports IsAssociated for each permission against the role, and a new
            // permission is not yet tied to role 1.
            Assert.False(ServiceHostFixture.Read<Permission[]>(service.Admin("ViewPermissions", "{\"objRole\":{\"ID\":1}}")).Single(p => p.ID == id).IsAssociated);
            // value 1 grants the permission to the role; the same call with value 0 below takes it
            // away.
            service.Admin("AssociateDisassociatePermissionAndRole", "{\"roleid\":1,\"permissionid\":" + id + ",\"value\":1}");
            Assert.True(ServiceHostFixture.Read<Permission[]>(service.Admin("ViewPermissions", "{\"objRole\":{\"ID\":1}}")).Single(p => p.ID == id).IsAssociated);
            Assert.Contains(ServiceHostFixture.Read<Permission[]>(service.Admin("ViewPermissionsByRole", "{\"objRole\":{\"ID\":1}}")), p => p.ID == id);
            service.Admin("AssociateDisassociatePermissionAndRole", "{\"roleid\":1,\"permissionid\":" + id + ",\"value\":0}");
            Assert.DoesNotContain(ServiceHostFixture.Read<Permission[]>(service.Admin("ViewPermissionsByRole", "{\"objRole\":{\"ID\":1}}")), p => p.ID == id);

            Assert.Equal(id, ServiceHostFixture.Read<Permission>(service.Admin("DeletePermission", "{\"objPermission\":{\"ID\":" + id + ",\"ModifiedByID\":1}}")).ID);
            // Delete echoes the id, after which a read by id replies "null".
            Assert.Equal("null", service.Admin("GetPermissionByID", "{\"id\":" + id + "}"));
        }
    }
}
