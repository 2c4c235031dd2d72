/*
 * Drives the CMS operations of the admin service through the shared host fixture. Every request is
 * a JSON string built by hand and sent with service.Admin, and the reply is read with
 * ServiceHostFixture.Read or Result. A random tag goes into each title, and grids are filtered on
 * that tag, so rows left by other tests or earlier runs are not counted. Products and email
 * templates are inserted straight into MySQL. One test also counts link rows with its own query.
 * Within a test the steps must run in order, because the ids returned by saves feed the later
 * calls.
 */
using System;
using System.Linq;
using MySqlConnector;
using RenreBex.BO;
using RenreBex.BO.CMS;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job CMS (ICMS of AdminService) through the host: pages and blocks with their content items,
    /// products and sliders, menus, forms, CMS e-mail templates and sliders. Each test names its rows
    /// with its own suffix and filters the grids by it.
    /// </summary>
    [Collection("Service")]
    public class CMSJobTests
    {
        /// <summary>
        /// Paging JSON shared by every grid call: the first page of ten rows, ordered by SortOrder.
        /// Ordering by SortOrder is what lets the sort tests see a new order. Ten rows is enough
        /// because each grid is filtered down to a test's own two or three rows.
        /// </summary>
        private const string Page = "{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"SortOrder\",\"Direction\":true}";
        private readonly ServiceHostFixture service;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own tag: the first 10
        /// of the 32 hex digits of a new GUID.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 10);

        public CMSJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Sends one operation with its JSON body and deserialises the raw reply through
        /// ServiceHostFixture.Read.
        /// </summary>
        private T Admin<T>(string operation, string json)
        {
            return ServiceHostFixture.Read<T>(service.Admin(operation, json));
        }

        /// <summary>A grid filter on one text column (LIKE), with or without the inactive rows.</summary>
        private static string Filter(string column, string value, bool inactive = true)
        {
            // The output is placed inside a JSON string value ("filter":"..."), so every quote in
            // it comes out as a backslash and a quote. For example, Filter("Title", "abc", false)
            // gives
            // {\"Filter\":{\"IncludeInActive\":false,\"Columns\":[{\"ID\":\"Title\",\"Value\":[\"abc\"],\"StringCondition\":1}]}}.
            // The value is spliced in as it stands, so it must hold no quote or backslash.
            return "{\\\"Filter\\\":{\\\"IncludeInActive\\\":" + (inactive ? "true" : "false") + ",\\\"Columns\\\":[{\\\"ID\\\":\\\"" + column
                + "\\\",\\\"Value\\\":[\\\"" + value + "\\\"],\\\"StringCondition\\\":1}]}}";
        }

        /// <summary>
        /// Runs one parameterised non-query on a fresh connection built from the "Default"
        /// connection string. It seeds rows that the tests need but do not create through the
        /// service.
        /// </summary>
        private static void Sql(string text, string name, object value)
        {
            using (MySqlConnection connection = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["Default"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand(text, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue(name, value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// An id of 0 creates a row, and an existing id re-saves that row. The URL and Value hold
        /// '&amp;' and markup so that reads can check they round-trip unchanged. The text in more
        /// is spliced in before objInfo closes, so it must start with a comma. The tests pass
        /// typeID 1 for pages and 2 for blocks.
        /// </summary>
        private Information SavePage(int id, string title, int typeID, string more = "")
        {
            return Admin<Information>("SaveAndUpdatePageAndBlock", "{\"objInfo\":{\"ID\":" + id + ",\"ContentTypeID\":1,\"Title\":\"" + title
                + "\",\"Url\":\"/p?a=1&b=2\",\"IsActive\":true,\"Value\":\"<p>Hello & welcome</p>\"" + more + "},\"typeID\":" + typeID + ",\"userId\":1}");
        }

        /// <summary>
        /// Lists the typeID 1 rows whose Title contains this test's tag. With inactive set to
        /// false, switched-off rows are left out.
        /// </summary>
        private CustomGrid Pages(bool inactive = true)
        {
            return Admin<CustomGrid>("GetAllPageByTypeID", "{\"typeID\":1,\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"" + Filter("Title", tag, inactive) + "\"}");
        }

        [Fact]
        public void PagesAreSavedListedSortedSwitchedOffAndDeleted()
        {
            // A new page reports resultId 1.
            Information first = SavePage(0, "About " + tag, 1);
            Assert.Equal(1, first.resultId);
            int second = SavePage(0, "Contact " + tag, 1).ID;
            // Reading the page back checks that the '&', the markup and the query string were
            // stored as written.
            Information read = Admin<Information>("GetPageByID", "{\"pageID\":" + first.ID + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal("<p>Hello & welcome</p>", read.Value);
            Assert.Equal("/p?a=1&b=2", read.Url);

            // Exactly two rows come back, because the tag filter hides every other page.
            CustomGrid grid = Pages();
            Assert.Equal(2, grid.TotalRecordCount);
            Assert.Equal(new[] { first.ID, second }, grid.CMSInformations.Select(p => p.ID));
            // The ids are passed in the wanted order: second, then first. The next grid, ordered
            // by SortOrder, must follow that order.
            Admin<Information>("PageAndBlockSortOrder", "{\"objsort\":{\"CMSInformations\":[{\"ID\":" + second + "},{\"ID\":" + first.ID + "}]},\"typeID\":1}");
            Assert.Equal(new[] { second, first.ID }, Pages().CMSInformations.Select(p => p.ID));

            // Switching a page off answers with that page's id as a string.
            Assert.Equal(first.ID.ToString(), ServiceHostFixture.Result<string>(service.Admin("UpdatePageIsActiveStatusByID", "{\"pageID\":" + first.ID + ",\"IsActive\":false,\"userid\":1}")));
            // With inactive rows left out, only the second page remains.
            Assert.Equal(second, Assert.Single(Pages(false).CMSInformations).ID);

            // A first delete reports 1. Deleting the same id again reports 0.
            Assert.Equal(1, Admin<Information>("DeletePage", "{\"pageID\":" + second + ",\"userId\":1}").resultId);
            Assert.Equal(0, Admin<Information>("DeletePage", "{\"pageID\":" + second + ",\"userId\":1}").resultId);
            // The first page is still listed because Pages() includes inactive rows by default.
            Assert.Equal(first.ID, Assert.Single(Pages().CMSInformations).ID);
        }

        [Fact]
        public void ABlockCarriesItsContentItemsProductsSlidersAndPosts()
        {
            // Saves a block (typeID 2) together with one inline content item whose description
            // holds markup.
            int block = SavePage(0, "Block " + tag, 2, ",\"Content\":{\"ID\":0,\"Images\":\"a.png\",\"Description\":\"First <b>item</b>\"}").ID;
            string blockPage = "{\"pageID\":" + block + ",\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"\"}";
            // The block's grid holds exactly the one item just saved.
            Content item = Assert.Single(Admin<CustomGrid>("GetBlocksByPageID", blockPage).CMSContents);
            Assert.Equal("First <b>item</b>", Admin<Content>("GetBlockByID", "{\"BlockID\":" + item.ID + ",\"userId\":1,\"filter\":\"\"}").Description);
            // Switching the item off answers with its id. The read that follows must then show
            // IsActive false.
            Assert.Equal(item.ID.ToString(), ServiceHostFixture.Result<string>(service.Admin("UpdateBlockIsActiveStatusByID", "{\"blockID\":" + item.ID + ",\"IsActive\":false,\"userid\":1}")));
            Assert.False(Admin<Content>("GetBlockByID", "{\"BlockID\":" + item.ID + ",\"userId\":1,\"filter\":\"\"}").IsActive);
            Assert.Equal(1, Admin<Information>("DeleteBlock", "{\"blockID\":" + item.ID + ",\"userId\":1}").resultId);

            // The product goes straight into core.product with item number "CMS-" plus the tag, so
            // the search below matches only this row.
            Sql("INSERT INTO core.product (CatalogItemNo, Description) VALUES (@no, 'CMS product')", "@no", "CMS-" + tag);
            string search = "{\"typename\":\"Catalog ItemNo\",\"typeValue\":\"0\",\"searchText\":\"CMS-" + tag + "\",\"_userId\":1,\"blockID\":" + block + ",\"filter\":\"\"}";
            Product product = Assert.Single(Admin<Product[]>("GetProductSearchForCMS", search));
            Assert.Equal("CMS-" + tag, product.ItemNo);
            // Adding the product to the block answers with content whose ID is the block's id.
            Assert.Equal(block, Admin<Content>("AddProductsToCMS", "{\"objpro\":{\"Products\":[{\"ID\":" + product.ID + "}]},\"contentID\":" + block
                + ",\"title\":\"Featured\",\"userId\":1}").ID);
            // The item was deleted above, so the block's only content is now the product.
            Assert.Equal(product.ID, Assert.Single(Admin<CustomGrid>("GetBlocksByPageID", blockPage).CMSContents).ProductID);
            // Once the product is on the block, the same search returns null rather than an empty
            // list.
            Assert.Null(Admin<Product[]>("GetProductSearchForCMS", search));

            // A slider and a post are created here to be attached to the block.
            int slider = Admin<Content>("SaveAndUpdateSlider", "{\"objSlider\":{\"ID\":0,\"Title\":\"Slide " + tag + "\",\"IsActive\":true},\"userId\":1}").ID;
            int post = PostTypeJobTests.SavePost(service, "Post " + tag);
            // Re-saves the same block id with slider and post lists, which should write one link
            // row for each.
            SavePage(block, "Block " + tag, 2, ",\"ContentSlider\":[{\"ID\":" + slider + "}],\"ContentPost\":[{\"ID\":" + post + "}]");
            // Adds the slider links and the post links of the block in one scalar query: 1 + 1
            // must give 2. Convert.ToInt64 turns whatever numeric type MySQL returns into a long
            // for the comparison.
            using (MySqlConnection connection = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["Default"].ConnectionString))
            using (MySqlCommand command = new MySqlCommand("SELECT (SELECT COUNT(*) FROM eseller.cmssliders s WHERE s.CMSID = @id) + (SELECT COUNT(*) FROM eseller.cmsposts p WHERE p.CMSID = @id)", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@id", block);
                Assert.Equal(2L, Convert.ToInt64(command.ExecuteScalar()));
            }
        }

        [Fact]
        public void MenusHangUnderTheirParentAreSortedSwitchedOffAndDeletedWithTheirItems()
        {
            // Random.Next(1000000) gives 0..999999, so the type is 1000..1000999. The menu grids
            // are keyed by this type and see only this test's menus.
            int type = 1000 + new Random().Next(1000000);
            // The tail shared by every menu in this test: the random type, active.
            string menu = ",\"MenuType\":" + type + ",\"IsActive\":true";
            // ParentID 0 makes this a top-level menu. A new menu reports resultId 1.
            BO.CMS.Menu top = Admin<BO.CMS.Menu>("SaveAndUpdateMenuItems", "{\"objMenu\":{\"ID\":0,\"Menu\":{\"ID\":0,\"Title\":\"Top " + tag + "\",\"URL\":\"/top\",\"ParentID\":0" + menu + "}},\"userId\":1}");
            Assert.Equal(1, top.resultId);
            // The child hangs under the top menu through ParentID.
            int child = Admin<BO.CMS.Menu>("SaveAndUpdateMenuItems", "{\"objMenu\":{\"ID\":0,\"Menu\":{\"ID\":0,\"Title\":\"Child " + tag + "\",\"ParentID\":" + top.ID + menu + "}},\"userId\":1}").ID;
            int second = Admin<BO.CMS.Menu>("SaveAndUpdateMenuItems", "{\"objMenu\":{\"ID\":0,\"Menu\":{\"ID\":0,\"Title\":\"Second " + tag + "\",\"ParentID\":0" + menu + "}},\"userId\":1}").ID;

            // Lists the menus of this type under one parent, where 0 means top level.
            Func<int, CustomGrid> menus = parent => Admin<CustomGrid>("GetMenuByTypeID", "{\"typeID\":" + type + ",\"parentMenuId\":" + parent + ",\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"\"}");
            CustomGrid grid = menus(0);
            // Top level holds the top menu and the second menu, and the first row (the top menu)
            // counts its one child.
            Assert.Equal(2, grid.TotalRecordCount);
            Assert.Equal(1, grid.CMSMenus.First().ChildMenuCount);
            Assert.Equal(child, Assert.Single(menus(top.ID).CMSMenus).ID);
            // The child sits one level below the top menu, so its Level is 1.
            Assert.Equal(1, Admin<BO.CMS.Menu>("GetMenuByID", "{\"menuID\":" + child + ",\"userId\":1,\"filter\":\"\"}").Level);
            Assert.Contains(Admin<BO.CMS.Menu[]>("GetAllParentMenus", "{}"), m => m.ID == top.ID);

            // Reorders the two top-level menus. The next grid must list the second menu first.
            Admin<BO.CMS.Menu>("MenuSortorder", "{\"objsort\":{\"CMSMenus\":[{\"ID\":" + second + "},{\"ID\":" + top.ID + "}]}}");
            Assert.Equal(new[] { second, top.ID }, menus(0).CMSMenus.Select(m => m.ID));
            // The reply is read only for its effect. The read that follows checks the flag.
            ServiceHostFixture.Result<string>(service.Admin("UpdateMenuIsActiveStatusByID", "{\"menuID\":" + second + ",\"IsActive\":false,\"userid\":1}"));
            Assert.False(Admin<BO.CMS.Menu>("GetMenuByID", "{\"menuID\":" + second + ",\"userId\":1,\"filter\":\"\"}").IsActive);

            // Deleting the top menu also removes its child: reading the child's id then returns
            // the literal reply "null".
            Assert.Equal(1, Admin<BO.CMS.Menu>("DeleteMenu", "{\"menuID\":" + top.ID + ",\"userId\":1}").resultId);
            Assert.Equal("null", service.Admin("GetMenuByID", "{\"menuID\":" + child + ",\"userId\":1,\"filter\":\"\"}"));
        }

        [Fact]
        public void FormsAreSavedWithTheirMailTemplateListedSwitchedOffAndDeleted()
        {
            // The template row is inserted directly with a unique name. It is then found by that
            // name among the active templates to get its ID.
            Sql("INSERT INTO core.emailtemplates (Name, Type, Subject, Content) VALUES (@name, 'ContactUs', 'Thanks', 'Hello')", "@name", "Form mail " + tag);
            EmailTemplate mail = Admin<EmailTemplate[]>("GetEmailTemplatesIsActive", "{}").Single(t => t.TemplateName == "Form mail " + tag);
            // templateid ties the form to that template. The message and description hold '&' and
            // markup.
            Information form = Admin<Information>("SaveAndUpdateForm", "{\"objForm\":{\"ID\":0,\"Title\":\"Contact " + tag + "\",\"Description\":\"Ask & learn\",\"Form\":{\"SendMail\":\"sales@renrebex.local\","
                + "\"Message\":\"Thanks <b>\",\"HTML\":\"<form></form>\",\"IsActive\":true}},\"userId\":1,\"templateid\":" + mail.ID + "}");
            Assert.Equal(1, form.resultId);
            Assert.Equal("Thanks <b>", form.Form.Message);
            // Reading the form back brings the template details with it, and "Thanks" is the
            // subject inserted above.
            Assert.Equal("Thanks", Admin<Information>("GetFormByID", "{\"formID\":" + form.ID + ",\"userId\":1,\"filter\":\"\"}").TemplateDetails.TemplateSubject);

            // Left open on purpose: each call appends a filter and then closes the string and the
            // object with "\"}".
            string grid = "{\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"";
            Assert.Equal(form.ID, Assert.Single(Admin<CustomGrid>("GetAllForm", grid + Filter("Title", tag) + "\"}").CMSInformations).ID);
            ServiceHostFixture.Result<string>(service.Admin("UpdateFormIsActiveStatusByID", "{\"formID\":" + form.ID + ",\"IsActive\":false,\"userid\":1}"));
            // With the form switched off and inactive rows excluded, the service answers "null"
            // rather than an empty grid.
            Assert.Equal("null", service.Admin("GetAllForm", grid + Filter("Title", tag, false) + "\"}"));
            Assert.Equal(1, Admin<Information>("DeleteForm", "{\"formID\":" + form.ID + ",\"userId\":1}").resultId);
            // After the delete, reading the form gives "null".
            Assert.Equal("null", service.Admin("GetFormByID", "{\"formID\":" + form.ID + ",\"userId\":1,\"filter\":\"\"}"));
        }

        [Fact]
        public void EmailTemplatesRefuseAnEmptyOrTakenNameAndAreSwitchedOffAndDeleted()
        {
            // An id of 0 creates a template, and a known id updates it. Every call sends the same
            // subject, body and type fields.
            Func<int, string, Information> save = (id, name) => Admin<Information>("SaveAndUpdateEmailTemplate", "{\"objTemplate\":{\"ID\":" + id + ",\"Name\":\"" + name
                + "\",\"Title\":\"Hello @Model.Name\",\"Value\":\"<p>Hi & bye</p>\",\"Template\":1,\"TemplateTypeID\":2,\"IsActive\":true},\"userId\":1}");
            Information template = save(0, "Welcome " + tag);
            Assert.Equal(1, template.resultId);
            // A name that is already taken gives -1, and so does an empty name.
            Assert.Equal(-1, save(0, "Welcome " + tag).resultId);
            Assert.Equal(-1, save(0, "").resultId);
            // Re-saving an existing template under its own name is not counted as taken: it
            // reports 2 for an update.
            Assert.Equal(2, save(template.ID, "Welcome " + tag).resultId);
            Assert.Equal("<p>Hi & bye</p>", Admin<Information>("GetEmailTemplateByID", "{\"templateID\":" + template.ID + ",\"userId\":1,\"filter\":\"\"}").Value);

            string grid = "{\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"";
            // The Name filter on the tag finds exactly this template.
            Assert.Equal(1, Admin<CustomGrid>("GetAllEmailTemplate", grid + Filter("Name", tag) + "\"}").TotalRecordCount);
            ServiceHostFixture.Result<string>(service.Admin("UpdateEmailTemplateIsActiveStatusByID", "{\"templateID\":" + template.ID + ",\"IsActive\":false,\"userid\":1}"));
            // Once the template is switched off and inactive rows are excluded, the grid reply is
            // "null".
            Assert.Equal("null", service.Admin("GetAllEmailTemplate", grid + Filter("Name", tag, false) + "\"}"));
            Assert.Equal(1, Admin<Information>("DeleteEmailTemplate", "{\"templateID\":" + template.ID + ",\"userId\":1}").resultId);
            // A second delete of the same id reports 0.
            Assert.Equal(0, Admin<Information>("DeleteEmailTemplate", "{\"templateID\":" + template.ID + ",\"userId\":1}").resultId);
        }

        [Fact]
        public void SlidersAreSavedListedSortedSwitchedOffAndDeleted()
        {
            // Every slider gets a URL with '&' and a description with angle brackets, to check
            // they round-trip.
            Func<string, Content> save = title => Admin<Content>("SaveAndUpdateSlider", "{\"objSlider\":{\"ID\":0,\"Images\":\"s.png\",\"Title\":\"" + title
                + "\",\"URL\":\"/s?x=1&y=2\",\"Description\":\"Sale <now>\",\"IsActive\":true},\"userId\":1}");
            Content first = save("First " + tag);
            Assert.Equal(1, first.resultId);
            int second = save("Second " + tag).ID;
            Content read = Admin<Content>("GetSliderByID", "{\"sliderID\":" + first.ID + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal("/s?x=1&y=2", read.URL);
            Assert.Equal("Sale <now>", read.Description);

            // The filter column for sliders is conTitle, and typeId is sent as 0. The flag says
            // whether inactive sliders are listed.
            Func<bool, CustomGrid> sliders = inactive => Admin<CustomGrid>("GetAllSlider", "{\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"" + Filter("conTitle", tag, inactive) + "\",\"typeId\":0}");
            // Before any reordering, the sliders come back in the order they were saved.
            Assert.Equal(new[] { first.ID, second }, sliders(true).CMSContents.Select(s => s.ID));
            // Sends the two ids in reverse order. The next grid must follow it.
            Admin<Content>("SliderSortorder", "{\"objsort\":{\"CMSContents\":[{\"ID\":" + second + "},{\"ID\":" + first.ID + "}]}}");
            Assert.Equal(new[] { second, first.ID }, sliders(true).CMSContents.Select(s => s.ID));
            ServiceHostFixture.Result<string>(service.Admin("UpdateSliderIsActiveStatusByID", "{\"sliderID\":" + second + ",\"IsActive\":false,\"userid\":1}"));
            // With the second slider switched off and inactive rows excluded, only the first
            // remains.
            Assert.Equal(first.ID, Assert.Single(sliders(false).CMSContents).ID);
            Assert.Equal(1, Admin<Content>("DeleteSlider", "{\"sliderID\":" + second + ",\"userId\":1}").resultId);
            // Even with inactive rows included, only one slider is left after the delete.
            Assert.Equal(1, sliders(true).TotalRecordCount);
        }
    }
}
