/*
 * Exercises the admin service's user group calls and the group, role and status changes of an
 * admin user. SaveGroup and SaveUser create rows through the service and return the new ID or -1.
 * NameFilter and Groups build the escaped filter that paged lists take as a string. The tests
 * create groups and users with random suffixes, then move them through renaming, deactivation,
 * paging, reassignment and deletion in sequence. Each step checks the state the previous one left.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job User groups (IUserGroup of AdminService): groups, their users, status changes.</summary>
    [Collection("Service")]
    public class UserGroupJobTests
    {
        private readonly ServiceHostFixture service;

        public UserGroupJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// An id of 0 creates a group, and an existing id renames that group. The returned ID is -1
        /// when the name is already taken or empty.
        /// </summary>
        private int SaveGroup(int id, string name)
        {
            return ServiceHostFixture.Read<UserGroup>(service.Admin("SaveAndUpdateUserGroupDetails",
                "{\"objUserGroup\":{\"ID\":" + id + ",\"Name\":\"" + name + "\",\"IsActive\":true},\"userId\":1}")).ID;
        }

        /// <summary>
        /// Every user gets the password Pass@123 and role 1. A second save with the same name and
        /// email returns -1.
        /// </summary>
        private int SaveUser(string name, string email, int groupID)
        {
            return ServiceHostFixture.Read<User>(service.Admin("SaveUserDetails", "{\"objUser\":{\"Name\":\"" + name + "\",\"EmailID\":\"" + email
                + "\",\"Password\":\"Pass@123\",\"UserGroupID\":" + groupID + ",\"RoleID\":1,\"IsActive\":true},\"UserId\":1}")).ID;
        }

        /// <summary>
        /// The filter is spliced into a JSON string value, so its quotes are already escaped. For
        /// example, NameFilter("usergroupname", "abc", 0) yields
        /// {\"Filter\":{\"Columns\":[{\"ID\":\"usergroupname\",\"Value\":[\"abc\"]}],\"IncludeInActive\":0}}.
        /// includeInActive is 0 or 1.
        /// </summary>
        private static string NameFilter(string column, string value, int includeInActive)
        {
            return "{\\\"Filter\\\":{\\\"Columns\\\":[{\\\"ID\\\":\\\"" + column + "\\\",\\\"Value\\\":[\\\"" + value + "\\\"]}],\\\"IncludeInActive\\\":" + includeInActive + "}}";
        }

        /// <summary>
        /// Returns the first page of groups matching the prefix, ordered by group name, with
        /// recordPerPage rows.
        /// </summary>
        private CustomGrid Groups(string prefix, int recordPerPage, int includeInActive)
        {
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllUserGroupbyPaging",
                "{\"objPage\":{\"Index\":0,\"RecordPerPage\":" + recordPerPage + ",\"OrderBy\":\"usergroupname\",\"Direction\":true},\"filter\":\""
                + NameFilter("usergroupname", prefix, includeInActive) + "\",\"userId\":1}"));
        }

        [Fact]
        public void GroupsPageFilterChangeStatusAndAreDeleted()
        {
            string prefix = "j10Grp" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int a = SaveGroup(0, prefix + "a"), b = SaveGroup(0, prefix + "b"), c = SaveGroup(0, prefix + "c");
            // A taken name and an empty name both return -1.
            Assert.Equal(-1, SaveGroup(0, prefix + "a"));
            Assert.Equal(-1, SaveGroup(0, ""));

            CustomGrid page = Groups(prefix, 2, 0);
            // With two rows per page in name order, "a" and "b" fill the page, while
            // TotalRecordCount still counts all three groups.
            Assert.Equal(new[] { a, b }, page.UserGroups.Select(g => g.ID));
            Assert.Equal(3, page.TotalRecordCount);

            // Renaming to a name with an ampersand checks that the character survives the round
            // trip. The save returns b's own ID.
            Assert.Equal(b, SaveGroup(b, prefix + "R&D"));
            Assert.Equal(prefix + "R&D", ServiceHostFixture.Read<UserGroup>(service.Admin("GetUserGroupInfo", "{\"groupID\":" + b + ",\"userId\":1}")).Name);

            // This call replies with the group's ID as a JSON string, hence Read<string> compared
            // with c.ToString().
            Assert.Equal(c.ToString(), ServiceHostFixture.Read<string>(service.Admin("UpdateUserGroupIsActiveStatus", "{\"userGroupid\":" + c + ",\"isActive\":false}")));
            // Once c is inactive it drops out of the count, unless includeInActive is 1.
            Assert.Equal(2, Groups(prefix, 10, 0).TotalRecordCount);
            Assert.Equal(3, Groups(prefix, 10, 1).TotalRecordCount);
            // The unpaged list under the same filter also leaves the inactive group out.
            Assert.DoesNotContain(ServiceHostFixture.Read<UserGroup[]>(service.Admin("GetAllUserGroups",
                "{\"filter\":\"" + NameFilter("usergroupname", prefix, 0) + "\",\"userid\":1}")), g => g.ID == c);

            Assert.Equal(a, ServiceHostFixture.Read<UserGroup>(service.Admin("DeleteUserGroup", "{\"userGroupid\":" + a + ",\"UserId\":1}")).ID);
            // A second delete of the same group returns ID 0 instead of its ID.
            Assert.Equal(0, ServiceHostFixture.Read<UserGroup>(service.Admin("DeleteUserGroup", "{\"userGroupid\":" + a + ",\"UserId\":1}")).ID);
            // Only b still counts: a is deleted and c is inactive.
            Assert.Equal(1, Groups(prefix, 10, 0).TotalRecordCount);
        }

        [Fact]
        public void UsersJoinGroupsAndRolesAndChangeStatus()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            int group = SaveGroup(0, "j10Grp" + suffix), other = SaveGroup(0, "j10Grp" + suffix + "x");
            string email = "j10u" + suffix + "@x.local";
            int user = SaveUser("j10User" + suffix, email, group);
            Assert.True(user > 0);
            // Saving the same name and email again returns -1 instead of a second user.
            Assert.Equal(-1, SaveUser("j10User" + suffix, email, group));

            User info = ServiceHostFixture.Read<User>(service.Admin("GetUserInfo", "{\"UserId\":" + user + "}"));
            Assert.Equal(email, info.EmailID);
            Assert.Equal(group, info.UserGroupID);
            CustomGrid members = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetUserListByGroupID",
                "{\"usergroupid\":" + group + ",\"objPage\":{\"Index\":0,\"RecordPerPage\":10},\"userId\":1,\"filter\":\"\"}"));
            // The group is new, so the user just saved is its only member.
            Assert.Equal(user, members.UserList.Single().ID);

            // Moving the user to the other group and setting role 1 each reply with the user's ID
            // as a JSON string.
            Assert.Equal(user.ToString(), ServiceHostFixture.Read<string>(service.Admin("SaveandUpdateUserByUserGroupID", "{\"userID\":" + user + ",\"userGroupid\":" + other + "}")));
            Assert.Equal(user.ToString(), ServiceHostFixture.Read<string>(service.Admin("SaveandUpdateUserByUserRoleID", "{\"userID\":" + user + ",\"userRoleid\":1}")));
            Assert.Equal(other, ServiceHostFixture.Read<User>(service.Admin("GetUserInfo", "{\"UserId\":" + user + "}")).UserGroupID);

            // Deactivating the user replies with the JSON literal null.
            Assert.Equal("null", service.Admin("UpdateUserIsActiveStatus", "{\"userID\":" + user + ",\"isActive\":false}"));
            Assert.False(ServiceHostFixture.Read<User>(service.Admin("GetUserInfo", "{\"UserId\":" + user + "}")).IsActive);
            string users = "{\"objpage\":{\"Index\":0,\"RecordPerPage\":10},\"userId\":1,\"filter\":\"" + NameFilter("useremailid", email, 0) + "\"}";
            // The only user matching the email is inactive and the filter leaves inactive users
            // out. The reply is then the literal null rather than an empty grid.
            Assert.Equal("null", service.Admin("GetAllUsers", users));
            // IsActiveStatusUserList reactivates the user. Its reply is read through
            // JobReply.Wrapped, and its ID is the user's.
            Assert.Equal(user, (int)JobReply.Wrapped(service.Admin("IsActiveStatusUserList", "{\"UserListID\":" + user + ",\"userId\":1,\"isActive\":true}"), "IsActiveStatusUserList")["ID"]);
            Assert.Equal(user, ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllUsers", users)).UserList.Single().ID);

            Assert.Equal(user, ServiceHostFixture.Read<User>(service.Admin("DeleteUserFromUserGroup", "{\"userID\":" + user + "}")).ID);
            // Once the user is removed from the group, GetUserInfo reports UserGroupID 0.
            Assert.Equal(0, ServiceHostFixture.Read<User>(service.Admin("GetUserInfo", "{\"UserId\":" + user + "}")).UserGroupID);
        }
    }
}
