/*
 * Drives the dealer CMS operations of the admin service through the shared host fixture and checks
 * each change by reading it back. The constructor saves a website with a Guid in its name, and
 * every helper puts that website's ID into the JSON it sends, so counts such as TotalRecordCount
 * only see that test's rows. Requests are JSON strings built by hand, and replies become business
 * objects through ServiceHostFixture.Read or Result. A resultId of 1 marks a successful save or
 * delete and -1 a refused one. Tests in the Service collection share one host and do not run at
 * the same time.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;
using DealerWebsite = RenreBex.BO.DealerPortal.Website;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Dealer CMS (IDealerCMS of AdminService) through the host: the pages and blocks, menus,
    /// forms, e-mail templates and sliders of a dealer website. Each test makes its own website.
    /// </summary>
    [Collection("Service")]
    public class DealerCMSJobTests
    {
        /// <summary>
        /// Paging sent with every list request: the first page (Index 0) of up to 10 rows, with no
        /// order column.
        /// </summary>
        private const string Page = "{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"\",\"Direction\":true}";
        private readonly ServiceHostFixture service;
        private readonly int website;

        public DealerCMSJobTests(ServiceHostFixture service)
        {
            this.service = service;
            // xUnit builds a new instance for each test, so this save runs once per test and gives
            // it an empty website.
            website = ServiceHostFixture.Result<DealerWebsite>(service.Admin("SaveAndUpdateWebsite",
                "{\"websitebo\":{\"ID\":0,\"Name\":\"CMS site " + Guid.NewGuid().ToString("N") + "\",\"IsActive\":true,\"Group\":[]},\"userid\":1}")).ID;
        }

        private T Admin<T>(string operation, string json)
        {
            return ServiceHostFixture.Read<T>(service.Admin(operation, json));
        }

        /// <summary>
        /// An id of 0 adds a page and any other id updates that page; a null title leaves the Title
        /// key out, and content, when given, is a raw JSON block object placed under the page.
        /// Value holds an ampersand and markup so the tests can see them come back unchanged.
        /// </summary>
        private DealerWebsite SavePage(int id, string title, string content = null)
        {
            return Admin<DealerWebsite>("SaveAndUpdateDealerPageandBlock", "{\"objInfo\":{\"ID\":" + website + ",\"CMSinformation\":{\"ID\":" + id
                + ",\"ContentTypeID\":1" + (title == null ? "" : ",\"Title\":\"" + title + "\"") + ",\"Url\":\"/about\",\"IsActive\":true,\"Value\":\"<p>Hello & welcome</p>\""
                + (content == null ? "" : ",\"Content\":" + content) + "}},\"typeID\":1,\"userId\":1}");
        }

        /// <summary>
        /// Lists only this website's pages, one Page-sized page of them.
        /// </summary>
        private CustomGrid PageGrid()
        {
            return Admin<CustomGrid>("GetAllDealerPageByTypeID", "{\"typeID\":1,\"WebsiteId\":" + website + ",\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"\"}");
        }

        [Fact]
        public void APageIsSavedWithItsBlocksListedInOrderAndDeleted()
        {
            DealerWebsite page = SavePage(0, "About us");
            Assert.Equal(1, page.CMSinformation.resultId);
            Assert.Equal("<p>Hello & welcome</p>", page.CMSinformation.Value);
            int pageId = page.CMSinformation.ID;
            int second = SavePage(0, "Contact").CMSinformation.ID;

            // Saving the existing page with a Content block of ID 0 adds a block to it; no title
            // is sent with this update.
            SavePage(pageId, null, "{\"ID\":0,\"Description\":\"First <b>block</b>\",\"Images\":\"a.png\"}");
            CustomGrid blocks = Admin<CustomGrid>("GetDealerBlocksByPageID", "{\"pageID\":" + pageId + ",\"WebsiteId\":" + website + ",\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal(1, blocks.TotalRecordCount);
            int blockId = Assert.Single(blocks.Website).Content.ID;
            // The block's markup in Description must come back exactly as it was saved.
            Assert.Equal("First <b>block</b>", Admin<DealerWebsite>("GetDealerBlockByID", "{\"BlockID\":" + blockId + ",\"WebsiteId\":" + website + ",\"userId\":1,\"filter\":\"\"}").Content.Description);

            // Before any sort the grid lists the pages in the order they were created.
            Assert.Equal(new[] { pageId, second }, PageGrid().Website.Select(w => w.CMSinformation.ID));
            // The sort request names the pages in the wanted order, second first, and the grid
            // then follows that order.
            Admin<DealerWebsite>("PageAndBlockDealerSortOrder", "{\"objsort\":{\"Website\":[{\"CMSinformation\":{\"ID\":" + second + "}},{\"CMSinformation\":{\"ID\":" + pageId
                + "}}]},\"typeID\":1,\"WebsiteId\":" + website + "}");
            Assert.Equal(new[] { second, pageId }, PageGrid().Website.Select(w => w.CMSinformation.ID));

            // The block is deleted before its page; afterwards the grid holds only the second
            // page.
            Assert.Equal(1, Admin<DealerWebsite>("DeleteDealerBlock", "{\"blockID\":" + blockId + ",\"WebsiteId\":" + website + ",\"userId\":1}").resultId);
            Assert.Equal(1, Admin<DealerWebsite>("DeleteDealerPage", "{\"pageID\":" + pageId + ",\"WebsiteId\":" + website + ",\"userId\":1}").resultId);
            Assert.Equal(second, Assert.Single(PageGrid().Website).CMSinformation.ID);
        }

        [Fact]
        public void AnEmptyOrTakenPageTitleIsRefused()
        {
            SavePage(0, "Shipping");
            // Saving the same title again gives -1, as does an empty title, and neither refused
            // save adds a row, so the grid counts one page.
            Assert.Equal(-1, SavePage(0, "Shipping").CMSinformation.resultId);
            Assert.Equal(-1, SavePage(0, "").CMSinformation.resultId);
            Assert.Equal(1, PageGrid().TotalRecordCount);
        }

        [Fact]
        public void PagesAndBlocksChangeStatus()
        {
            int pageId = SavePage(0, "Status").CMSinformation.ID;
            SavePage(pageId, null, "{\"ID\":0,\"Description\":\"b\"}");
            int blockId = Admin<CustomGrid>("GetDealerBlocksByPageID", "{\"pageID\":" + pageId + ",\"WebsiteId\":" + website + ",\"objPage\":" + Page
                + ",\"userId\":1,\"filter\":\"\"}").Website[0].Content.ID;

            // Turning a page off answers with the page's ID as text.
            Assert.Equal(pageId.ToString(), Admin<string>("UpdateDealerPageIsActiveStatusByID", "{\"pageID\":" + pageId + ",\"WebsiteId\":" + website + ",\"IsActive\":false,\"userid\":1}"));
            Assert.False(PageGrid().Website[0].CMSinformation.IsActive);
            // The block status reply is read with Result rather than Read, and it too carries the
            // block's ID.
            Assert.Equal(blockId.ToString(), ServiceHostFixture.Result<string>(service.Admin("UpdateDealerBlockIsActiveStatusByID",
                "{\"blockID\":" + blockId + ",\"WebsiteId\":" + website + ",\"IsActive\":false,\"userid\":1}")));
            Assert.False(Admin<DealerWebsite>("GetDealerBlockByID", "{\"BlockID\":" + blockId + ",\"WebsiteId\":" + website + ",\"userId\":1,\"filter\":\"\"}").Content.IsActive);
        }

        [Fact]
        public void AMenuIsSavedUnderItsParentChangesStatusAndIsDeletedWithItsChildren()
        {
            // A JSON template whose {0} and {1} are filled with Replace; string.Format would throw
            // FormatException on the literal JSON braces. ParentID 0 saves a top-level menu, and a
            // menu's own ID saves a child under it.
            string save = "{\"ObjCMSMenu\":{\"ID\":" + website + ",\"CMSinformation\":{\"ID\":0,\"Menu\":{\"ID\":0,\"MenuType\":1,\"Title\":\"{0}\",\"URL\":\"/m\",\"IsActive\":true,\"ParentID\":{1}}}},\"UserId\":1}";
            DealerWebsite top = Admin<DealerWebsite>("SaveAndUpdateDealerMenuItems", save.Replace("{0}", "Products").Replace("{1}", "0"));
            Assert.Equal(1, top.Menu.resultId);
            int topId = top.Menu.ID;
            int childId = Admin<DealerWebsite>("SaveAndUpdateDealerMenuItems", save.Replace("{0}", "Filters").Replace("{1}", topId.ToString())).Menu.ID;
            // An empty title is refused with -1.
            Assert.Equal(-1, Admin<DealerWebsite>("SaveAndUpdateDealerMenuItems", save.Replace("{0}", "").Replace("{1}", "0")).Menu.resultId);

            // Listing by parentMenuId returns only the children of the top menu, so exactly the
            // child is expected.
            CustomGrid children = Admin<CustomGrid>("GetDealerMenuByTypeID", "{\"typeID\":1,\"parentMenuId\":" + topId + ",\"WebsiteId\":" + website + ",\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal(childId, Assert.Single(children.Website).Menu.ID);
            // Both saved menus, the top one and its child, are expected here; the refused save
            // adds none.
            Assert.Equal(2, Admin<DealerWebsite>("GetAlldealerParentMenus", "{\"WebsiteId\":" + website + "}").Menus.Length);

            Assert.Equal(topId.ToString(), ServiceHostFixture.Result<string>(service.Admin("UpdateDealerMenuIsActiveStatusByID", "{\"menuID\":" + topId + ",\"IsActive\":false,\"userid\":1,\"WebsiteId\":" + website + "}")));
            Assert.False(Admin<DealerWebsite>("GetDealerMenuByID", "{\"menuID\":" + topId + ",\"WebsiteID\":" + website + ",\"userId\":1,\"filter\":\"\"}").Menu.IsActive);

            // Deleting the top menu answers "1" and takes its child with it: reading the child
            // afterwards gives the literal reply "null".
            Assert.Equal("1", Admin<string>("DeleteDealerMenu", "{\"menuID\":" + topId + ",\"userId\":1,\"WebsiteId\":" + website + "}"));
            Assert.Equal("null", service.Admin("GetDealerMenuByID", "{\"menuID\":" + childId + ",\"WebsiteID\":" + website + ",\"userId\":1,\"filter\":\"\"}"));
        }

        [Fact]
        public void AFormIsSavedListedChangesStatusAndIsDeleted()
        {
            // The form's Message holds an ampersand and HTML holds markup, and both are checked on
            // the read below.
            DealerWebsite form = Admin<DealerWebsite>("SaveAndUpdateDealerForm", "{\"objInfo\":{\"ID\":" + website + ",\"CMSinformation\":{\"ID\":0,\"Title\":\"Contact\",\"Description\":\"Write to us\","
                + "\"Form\":{\"SendMail\":\"sales@example.com\",\"Message\":\"Thanks & bye\",\"HTML\":\"<form></form>\",\"IsActive\":true}}},\"userId\":1,\"templateid\":0}");
            Assert.Equal(1, form.CMSinformation.resultId);
            int formId = form.CMSinformation.ID;

            CustomGrid grid = Admin<CustomGrid>("GetAllDealerForm", "{\"objPage\":" + Page + ",\"websiteID\":" + website + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal(1, grid.TotalRecordCount);
            DealerWebsite read = Admin<DealerWebsite>("GetDealerFormByID", "{\"websiteID\":" + website + ",\"formID\":" + formId + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal("Thanks & bye", read.CMSinformation.Form.Message);
            Assert.Equal("<form></form>", read.CMSinformation.Form.HTML);

            Assert.Equal(formId.ToString(), ServiceHostFixture.Result<string>(service.Admin("UpdateDealerFormIsActiveStatusByID", "{\"websiteID\":" + website + ",\"formID\":" + formId + ",\"IsActive\":false,\"userid\":1}")));
            Assert.False(Admin<DealerWebsite>("GetDealerFormByID", "{\"websiteID\":" + website + ",\"formID\":" + formId + ",\"userId\":1,\"filter\":\"\"}").CMSinformation.Form.IsActive);
            Assert.Equal("1", Admin<string>("DeleteDealerForm", "{\"websiteID\":" + website + ",\"formID\":" + formId + ",\"userId\":1}"));
            // Once the website's only form is deleted, the list reply deserializes to null rather
            // than to an empty grid.
            Assert.Null(Admin<CustomGrid>("GetAllDealerForm", "{\"objPage\":" + Page + ",\"websiteID\":" + website + ",\"userId\":1,\"filter\":\"\"}"));
        }

        [Fact]
        public void AnEmailTemplateIsSavedRefusedWhenItsNameIsTakenChangesStatusAndIsDeleted()
        {
            // The same JSON is saved twice: the first save creates the template and the second is
            // refused with -1 because the name is already taken on this website.
            string save = "{\"objTemplateDealer\":{\"ID\":" + website + ",\"CMSinformation\":{\"ID\":0,\"Name\":\"Order placed\",\"Title\":\"Your order\",\"Value\":\"<p>Thanks</p>\","
                + "\"Template\":0,\"TemplateTypeID\":1,\"IsActive\":true}},\"userId\":1}";
            DealerWebsite template = Admin<DealerWebsite>("SaveAndUpdateDealerEmailTemplate", save);
            Assert.Equal(1, template.CMSinformation.resultId);
            int id = template.CMSinformation.ID;
            Assert.Equal(-1, Admin<DealerWebsite>("SaveAndUpdateDealerEmailTemplate", save).CMSinformation.resultId);

            CustomGrid grid = Admin<CustomGrid>("GetAllDealerEmailTemplate", "{\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"\",\"websiteid\":" + website + "}");
            Assert.Equal(id, Assert.Single(grid.Website).CMSinformation.ID);
            Assert.Equal("<p>Thanks</p>", Admin<DealerWebsite>("GetDealerEmailTemplateByID", "{\"templateID\":" + id + ",\"WebsiteId\":" + website + ",\"userId\":1,\"filter\":\"\"}").CMSinformation.Value);

            Assert.Equal(id.ToString(), ServiceHostFixture.Result<string>(service.Admin("UpdateDealerEmailTemplateIsActiveStatusbyID", "{\"templateID\":" + id + ",\"WebsiteId\":" + website + ",\"IsActive\":false,\"userid\":1}")));
            Assert.False(Admin<DealerWebsite>("GetDealerEmailTemplateByID", "{\"templateID\":" + id + ",\"WebsiteId\":" + website + ",\"userId\":1,\"filter\":\"\"}").CMSinformation.IsActive);
            Assert.Equal(1, Admin<DealerWebsite>("DeleteDealerEmailTemplate", "{\"templateID\":" + id + ",\"WebsiteId\":" + website + ",\"userId\":1}").resultId);
            // With no template left, the list comes back null.
            Assert.Null(Admin<CustomGrid>("GetAllDealerEmailTemplate", "{\"objPage\":" + Page + ",\"userId\":1,\"filter\":\"\",\"websiteid\":" + website + "}"));
        }

        [Fact]
        public void SlidersAreSavedPagedSortedChangeStatusAndAreDeleted()
        {
            // {0} becomes the slider title, filled with Replace for the same reason as the menu
            // template.
            string save = "{\"objwebsite\":{\"ID\":" + website + ",\"Content\":{\"ID\":0,\"Images\":\"s.png\",\"Title\":\"{0}\",\"URL\":\"/s\",\"Description\":\"Spring & summer\",\"IsActive\":true}},\"userid\":1}";
            DealerWebsite first = ServiceHostFixture.Result<DealerWebsite>(service.Admin("SaveAndUpdateDealerSlider", save.Replace("{0}", "First")));
            Assert.Equal(1, first.Content.resultId);
            int firstId = first.Content.ID;
            int secondId = ServiceHostFixture.Result<DealerWebsite>(service.Admin("SaveAndUpdateDealerSlider", save.Replace("{0}", "Second"))).Content.ID;

            // One row per page: TotalRecordCount shows both sliders while Website holds only the
            // first row, which is the first slider until the sort below.
            string list = "{\"objPageSort\":{\"Index\":0,\"RecordPerPage\":1,\"OrderBy\":\"\",\"Direction\":true},\"objwebsite\":{\"ID\":" + website + "},\"userId\":1,\"typeId\":0,\"filter\":\"\"}";
            CustomGrid grid = ServiceHostFixture.Result<CustomGrid>(service.Admin("GetAllDealerSlider", list));
            Assert.Equal(2, grid.TotalRecordCount);
            Assert.Equal(firstId, Assert.Single(grid.Website).Content.ID);
            // The sort request lists the sliders second first, and the same one-row page then
            // shows the second slider.
            Admin<DealerWebsite>("DealerSliderSortorder", "{\"objsort\":{\"CMSContents\":[{\"ID\":" + secondId + "},{\"ID\":" + firstId + "}]}}");
            Assert.Equal(secondId, Assert.Single(ServiceHostFixture.Result<CustomGrid>(service.Admin("GetAllDealerSlider", list)).Website).Content.ID);

            Assert.Equal("Spring & summer", Admin<DealerWebsite>("GetDealerSliderByID", "{\"objwebsite\":{\"ID\":" + website + ",\"Content\":{\"ID\":" + firstId + "}},\"userId\":1,\"filter\":\"\"}").Content.Description);
            // Status change and delete name the slider by SliderId, while the read names it by the
            // Content ID.
            Assert.Equal(firstId.ToString(), ServiceHostFixture.Result<string>(service.Admin("UpdateDealerSliderIsActiveStatusbyID",
                "{\"objwebsite\":{\"ID\":" + website + ",\"Content\":{\"SliderId\":" + firstId + ",\"IsActive\":false}},\"userid\":1}")));
            Assert.False(Admin<DealerWebsite>("GetDealerSliderByID", "{\"objwebsite\":{\"ID\":" + website + ",\"Content\":{\"ID\":" + firstId + "}},\"userId\":1,\"filter\":\"\"}").Content.IsActive);
            Assert.Equal(1, Admin<DealerWebsite>("DeleteDealerSlider", "{\"objwebsite\":{\"ID\":" + website + ",\"Content\":{\"SliderId\":" + firstId + "}},\"userId\":1}").Content.resultId);
            // After the delete, one slider is left.
            Assert.Equal(1, ServiceHostFixture.Result<CustomGrid>(service.Admin("GetAllDealerSlider", list)).TotalRecordCount);
        }
    }
}
