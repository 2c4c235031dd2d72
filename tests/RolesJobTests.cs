/*
 * Exercises the role and permission operations of AdminService through the shared service fixture,
 * posting JSON with service.Admin and reading replies with Read. Roles are saved, found, renamed
 * and deleted by id. A new role is checked for the permission values it starts with, and a changed
 * value is read back through GetPermissionbyRoleID.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Roles (IRoles of AdminService): roles and the permission values they hold.</summary>
    [Collection("Service")]
    public class RolesJobTests
    {
        private readonly ServiceHostFixture service;

        public RolesJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// With ID 0 a role is created; with an existing ID it is renamed. The returned ID is -1
        /// when the name is refused.
        /// </summary>
        private int SaveRole(int id, string name)
        {
            return ServiceHostFixture.Read<Role>(service.Admin("SaveRole",
                "{\"objRole\":{\"ID\":" + id + ",\"Name\":\"" + name + "\",\"CreatedByID\":1,\"Selectedpermisnroleid\":1}}")).ID;
        }

        [Fact]
        public void ARoleIsSavedFoundRenamedAndDeleted()
        {
            string name = "j10Role" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int id = SaveRole(0, name);
            Assert.True(id > 0);
            Assert.Equal(name, ServiceHostFixture.Read<Role>(service.Admin("GetRoleByID", "{\"id\":" + id + ",\"userId\":1}")).Name);
            // The role name carries a random suffix, so the search for it yields a single role.
            Assert.Equal(id, ServiceHostFixture.Read<Role[]>(service.Admin("SearchRoles",
                "{\"objRole\":{\"Name\":\"" + name + "\"},\"userId\":1,\"filter\":\"\"}")).Single().ID);

            Assert.Equal(id, SaveRole(id, name + "b"));
            Assert.Equal(name + "b", ServiceHostFixture.Read<Role>(service.Admin("GetRoleByID", "{\"id\":" + id + ",\"userId\":1}")).Name);

            Assert.Equal(id, ServiceHostFixture.Read<Role>(service.Admin("DeleteRole", "{\"objRole\":{\"ID\":" + id + ",\"ModifiedByID\":1}}")).ID);
            // After deletion the lookup answers the literal text null.
            Assert.Equal("null", service.Admin("GetRoleByID", "{\"id\":" + id + ",\"userId\":1}"));
        }

        [Fact]
        public void AnEmptyOrTakenRoleNameIsRefused()
        {
            Assert.Equal(-1, SaveRole(0, ""));
            // The test expects the name Administrator to be refused, because it is already taken
            // in the database.
            Assert.Equal(-1, SaveRole(0, "Administrator"));
        }

        [Fact]
        public void ANewRoleTakesItsModelsPermissionValuesWhichCanBeChanged()
        {
            int id = SaveRole(0, "j10Role" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Permissions are read for module 1 with submodule 0, and the role has values as soon
            // as it is saved.
            Permission[] permissions = ServiceHostFixture.Read<Permission[]>(service.Admin("GetPermissionbyRoleID",
                "{\"RoleId\":" + id + ",\"moduleID\":1,\"submoduleID\":0}"));
            Assert.Equal("777", permissions.Single(p => p.ID == 13).Value);

            ServiceHostFixture.Read<Permission>(service.Admin("SaveandUpdatePermissionValuebyID",
                "{\"RoleID\":" + id + ",\"PermissionId\":13,\"permissionValue\":\"740\",\"UserId\":1}"));
            // The permissions are read again to show the new value was stored, not just echoed.
            permissions = ServiceHostFixture.Read<Permission[]>(service.Admin("GetPermissionbyRoleID", "{\"RoleId\":" + id + ",\"moduleID\":1,\"submoduleID\":0}"));
            Assert.Equal("740", permissions.Single(p => p.ID == 13).Value);

            // The role has no sub permissions under permission 13, so the reply is null.
            Assert.Equal("null", service.Admin("GetSubPermissionbyID", "{\"roleId\":" + id + ",\"permissionId\":13}"));
            PermissionGroupTypes[] types = ServiceHostFixture.Read<PermissionGroupTypes[]>(JobReply.Result(service.Admin("GetPermissionGroupTypeByModuleID",
                "{\"moduleID\":1}"), "GetPermissionGroupTypeByModuleID"));
            Assert.Contains(types, t => t.Name == "Catalog");
        }
    }
}
