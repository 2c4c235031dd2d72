/*
 * Covers post types and the posts of a type through the admin host. SaveType sends a type whose
 * Html holds {{1}} and {{2}}, with two controls, the first carrying its own template. SavePost
 * saves a post under a type and overrides only the first control's value. The tests check that
 * text with angle brackets and ampersands comes back unchanged, and that taken or empty names are
 * refused. They also check listing, sorting, switching off and deleting. The random tag in every
 * name lets the grid filters match only this test's rows.
 */
using System;
using System.Linq;
using Xunit;
using Post = RenreBex.BO.CMS.Post;
using PostType = RenreBex.BO.PostType;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Post types (IPostType of AdminService) through the host: post types with their controls
    /// and the templates a control can use, and the posts of a type with their control values. Each
    /// test names its rows with its own suffix.
    /// </summary>
    [Collection("Service")]
    public class PostTypeJobTests
    {
        /// <summary>
        /// One page of ten rows ordered by SortOrder, embedded as raw JSON in the grid requests.
        /// </summary>
        private const string Page = "{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"SortOrder\",\"Direction\":true}";
        private readonly ServiceHostFixture service;
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 10);

        public PostTypeJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// ID 0 inserts and an existing id updates. The tests expect ResultID 1 for an insert, 2
        /// for an update and -1 for a taken or empty name.
        /// </summary>
        private static PostType SaveType(ServiceHostFixture service, int id, string name)
        {
            return ServiceHostFixture.Read<PostType>(service.Admin("SaveAndUpdatePostType", "{\"objPostType\":{\"ID\":" + id + ",\"Name\":\"" + name
                + "\",\"IsActive\":true,\"Html\":\"<div>{{1}} & {{2}}</div>\",\"PostControlType\":[{\"TypeId\":1,\"Value\":\"Title <here>\",\"TemplateId\":0,"
                + "\"Template\":\"<h1></h1>\"},{\"TypeId\":2,\"Value\":\"Body\",\"TemplateId\":0}]},\"userId\":1}"));
        }

        /// <summary>Saves a post of a new post type and answers the post's id (CMS pages show posts).</summary>
        internal static int SavePost(ServiceHostFixture service, string name)
        {
            // Makes a new type for every post, named after the post, so each caller works under
            // its own type.
            int type = SaveType(service, 0, "Type of " + name).ID;
            return SavePost(service, 0, name, type).ID;
        }

        private static Post SavePost(ServiceHostFixture service, int id, string name, int type)
        {
            // objPosttype sends only the control with TypeId 1 and a new value. When read back,
            // the second control keeps the type's "Body", as the posts test checks.
            return ServiceHostFixture.Read<Post>(service.Admin("SaveandUpdatePost", "{\"objPost\":{\"ID\":" + id + ",\"Name\":\"" + name + "\",\"IsActive\":true,\"SortOrder\":0,"
                + "\"PostType\":{\"ID\":" + type + "}},\"objPosttype\":{\"ID\":" + type + ",\"PostControlType\":[{\"TypeId\":1,\"Value\":\"Mine & <yours>\",\"TemplateId\":0}]},\"UserID\":1}"));
        }

        [Fact]
        public void PostTypesKeepTheirControlsRefuseAnEmptyOrTakenNameAndAreSwitchedOffAndDeleted()
        {
            // Creates an email template only so its name can be looked for among the templates
            // GetPostTypeByID offers the controls.
            string template = ServiceHostFixture.Read<BO.CMS.Information>(service.Admin("SaveAndUpdateEmailTemplate", "{\"objTemplate\":{\"ID\":0,\"Name\":\"Control "
                + tag + "\",\"Title\":\"t\",\"IsActive\":true},\"userId\":1}")).Name;
            PostType type = SaveType(service, 0, "News " + tag);
            Assert.Equal(1, type.ResultID);
            Assert.Equal("<div>{{1}} & {{2}}</div>", type.Html);
            Assert.Equal(-1, SaveType(service, 0, "News " + tag).ResultID);
            Assert.Equal(-1, SaveType(service, 0, "").ResultID);
            // Saving the same name under its own id counts as an update, ResultID 2, not as a
            // clash.
            Assert.Equal(2, SaveType(service, type.ID, "News " + tag).ResultID);

            PostType read = ServiceHostFixture.Read<PostType>(service.Admin("GetPostTypeByID", "{\"postID\":" + type.ID + ",\"userId\":1}"));
            Assert.Equal(new[] { "Title <here>", "Body" }, read.PostControlType.Select(c => c.Value));
            Assert.Equal("<h1></h1>", read.PostControlType[0].Template);
            Assert.Contains(read.Template, t => t.Name == template);

            // The filter is JSON carried as a string inside the request JSON, so its quotes are
            // escaped twice, once for C# and once for the outer JSON. Its name column value is the
            // tag, so exactly one type must match.
            string filter = "{\\\"Filter\\\":{\\\"IncludeInActive\\\":true,\\\"Columns\\\":[{\\\"ID\\\":\\\"posttypename\\\",\\\"Value\\\":[\\\"" + tag + "\\\"],\\\"StringCondition\\\":1}]}}";
            BO.CustomGrid grid = ServiceHostFixture.Read<BO.CustomGrid>(service.Admin("GetAllPostType", "{\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"" + filter + "\"}"));
            Assert.Equal(type.ID, Assert.Single(grid.PostType).ID);
            Assert.Equal(1, grid.TotalRecordCount);

            Assert.Contains(ServiceHostFixture.Result<PostType[]>(service.Admin("GetAllPostTypeForDDL", "{}")), t => t.ID == type.ID);
            Assert.Equal(type.ID, ServiceHostFixture.Result<PostType>(service.Admin("PostTypeIsActiveStatus", "{\"PostId\":" + type.ID + ",\"userId\":1,\"IsActive\":false}")).ID);
            // Once the type is switched off, the drop-down list must no longer hold it. A null
            // result is replaced by an empty array so the check still runs.
            Assert.DoesNotContain(ServiceHostFixture.Result<PostType[]>(service.Admin("GetAllPostTypeForDDL", "{}")) ?? new PostType[0], t => t.ID == type.ID);

            Assert.Equal(type.ID, ServiceHostFixture.Read<PostType>(service.Admin("DeletePostType", "{\"PostID\":" + type.ID + "}")).ID);
            // Deleting the same id a second time answers ID 0.
            Assert.Equal(0, ServiceHostFixture.Read<PostType>(service.Admin("DeletePostType", "{\"PostID\":" + type.ID + "}")).ID);
            Assert.Equal("null", service.Admin("GetPostTypeByID", "{\"postID\":" + type.ID + ",\"userId\":1}"));
        }

        [Fact]
        public void PostsOfATypeKeepTheirValuesAreSortedSwitchedOffAndDeleted()
        {
            int type = SaveType(service, 0, "Blog " + tag).ID;
            Post first = SavePost(service, 0, "First " + tag, type);
            Assert.Equal("First " + tag, first.Name);
            Assert.Equal(type, first.PostType.ID);
            int second = SavePost(service, 0, "Second " + tag, type).ID;
            // An empty post name is refused with ID 0, not with -1 as for types.
            Assert.Equal(0, SavePost(service, 0, "", type).ID);

            Post read = ServiceHostFixture.Read<Post>(service.Admin("GetPostByID", "{\"postID\":" + first.ID + ",\"userId\":1}"));
            Assert.Equal(new[] { "Mine & <yours>", "Body" }, read.PostType.PostControlType.Select(c => c.Value));
            // The post reads back its type's Html unchanged.
            Assert.Equal("<div>{{1}} & {{2}}</div>", read.Html);

            // Lists this type's posts again each time it is called, so every check sees the
            // current order and state.
            Func<BO.CustomGrid> posts = () => ServiceHostFixture.Read<BO.CustomGrid>(service.Admin("GetAllPost", "{\"objPage\":" + Page
                + ",\"userId\":1,\"filter\":\"\",\"typeId\":0,\"postTypeId\":" + type + "}"));
            Assert.Equal(new[] { first.ID, second }, posts().Post.Select(p => p.ID));
            // Sending the ids in reversed order re-sorts the posts, so the listing must then be
            // reversed as well.
            ServiceHostFixture.Read<Post>(service.Admin("PostSortorder", "{\"objsort\":{\"Post\":[{\"ID\":" + second + "},{\"ID\":" + first.ID + "}]}}"));
            Assert.Equal(new[] { second, first.ID }, posts().Post.Select(p => p.ID));

            Assert.Equal(second, ServiceHostFixture.Result<Post>(service.Admin("PostIsActiveStatus", "{\"PostId\":" + second + ",\"userId\":1,\"IsActive\":false}")).ID);
            // The switched-off post still appears in the listing, and it is first after the
            // re-sort.
            Assert.False(posts().Post.First().IsActive);
            Assert.Equal(second, ServiceHostFixture.Read<Post>(service.Admin("DeletePost", "{\"PostID\":" + second + "}")).ID);
            // Deleting second leaves first as the type's only post.
            Assert.Equal(first.ID, Assert.Single(posts().Post).ID);
        }
    }
}
