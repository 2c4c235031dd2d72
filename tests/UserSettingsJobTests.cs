/*
 * Checks the user service's shopper settings against rows inserted straight into the database
 * through StorefrontRows. Grid pages a company's shoppers and their contacts for a given shopper.
 * The tests cover a saved contact and a shopper-name filter, then an account update that needs the
 * old password and an unused email, then adding and removing a wish-list product.
 */
using System.Linq;
using RenreBex.BO;
using RenreBex.Common;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Shopper settings (IUserSettings of UserService): the company's shoppers and contacts, the account, the wish list.</summary>
    [Collection("Service")]
    public class UserSettingsJobTests
    {
        private readonly ServiceHostFixture service;

        public UserSettingsJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// The shopper's ID is sent as both shopperid and userId. The filter is spliced into a JSON
        /// string value, so it must be empty or already escaped.
        /// </summary>
        private CustomGrid Grid(int shopper, int recordPerPage, string filter)
        {
            return ServiceHostFixture.Read<CustomGrid>(service.User("GetShopperAndCompanyDetails", "{\"shopperid\":" + shopper + ",\"userId\":" + shopper
                + ",\"filter\":\"" + filter + "\",\"objPageSort\":{\"Index\":0,\"RecordPerPage\":" + recordPerPage + ",\"OrderBy\":\"shoppername\",\"Direction\":true}}"));
        }

        [Fact]
        public void TheCompanysShoppersArePagedAndFilteredWithTheContactSaved()
        {
            string suffix = StorefrontRows.Suffix();
            int company = StorefrontRows.Insert("INSERT INTO core.companies (Name) VALUES ('j18co" + suffix + "')");
            // Both shoppers belong to the new company, so its grid holds exactly these two.
            int shopper = StorefrontRows.Shopper("j18a" + suffix, company), other = StorefrontRows.Shopper("j18b" + suffix, company);

            // The contact address contains an ampersand, which is checked unchanged in the grid.
            // PhoneNumber and ZipCode are sent as numbers.
            Shopper saved = ServiceHostFixture.Read<Shopper>(service.User("SaveShopperDetails", "{\"objShopper\":{\"ID\":" + shopper + ",\"Contact\":{\"ShopperID\":" + shopper
                + ",\"Name\":\"j18 contact\",\"CompanyName\":\"j18co" + suffix + "\",\"Address\":\"1 Main & Sons\",\"City\":{\"Name\":\"Dallas\"},\"State\":{\"ID\":1},"
                + "\"Country\":{\"ID\":234},\"IsBilling\":true,\"PhoneNumber\":555,\"ZipCode\":75001}}}"));
            Assert.True(saved.Contact.ID > 0);

            CustomGrid grid = Grid(shopper, 1, "");
            // With one row per page ordered by shopper name, "j18a" sorts before "j18b", so the
            // page holds the first shopper, while the total counts both.
            Assert.Equal(2, grid.TotalRecordCount);
            Assert.Equal(shopper, grid.Shoppers.Single().ID);
            Contact contact = grid.Contacts.Single(c => c.ID == saved.Contact.ID);
            Assert.Equal("1 Main & Sons", contact.Address);
            Assert.True(contact.IsDefault);

            // The filter on the other shopper's name leaves only that shopper.
            grid = Grid(shopper, 10, "{\\\"Filter\\\":{\\\"Columns\\\":[{\\\"ID\\\":\\\"shoppername\\\",\\\"Value\\\":[\\\"j18b" + suffix + "\\\"]}]}}");
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal(other, grid.Shoppers.Single().ID);
        }

        [Fact]
        public void TheAccountChangesOnlyWithTheOldPasswordAndAFreeEmail()
        {
            string suffix = StorefrontRows.Suffix();
            // The password is stored in the form P21_EncryptDecrypt.EncryptString gives, and the
            // updates below send the plain Old@123 as the current password.
            int shopper = StorefrontRows.Shopper("j18u" + suffix, 0, P21_EncryptDecrypt.EncryptString("Old@123"));
            // A second shopper holds the email j18v…@x.local, so an update to that address must be
            // refused.
            StorefrontRows.Shopper("j18v" + suffix, 0);
            // This is the start of the request, with ComparePassword as the new password. Each
            // call appends its own EmailID and current Password and closes the JSON.
            string update = "{\"objShopper\":{\"ID\":" + shopper + ",\"UserName\":\"j18new" + suffix + "\",\"ModifiedBy\":" + shopper + ",\"ComparePassword\":\"New@123\",";

            // A wrong current password returns ID 0.
            Assert.Equal(0, ServiceHostFixture.Read<Shopper>(service.User("UpdateShopperDetails", update + "\"EmailID\":\"j18u" + suffix + "@x.local\",\"Password\":\"Wrong\"}}")).ID);
            // The right password with an email already used by another shopper returns -1.
            Assert.Equal(-1, ServiceHostFixture.Read<Shopper>(service.User("UpdateShopperDetails", update + "\"EmailID\":\"j18v" + suffix + "@x.local\",\"Password\":\"Old@123\"}}")).ID);
            Assert.Equal(shopper, ServiceHostFixture.Read<Shopper>(service.User("UpdateShopperDetails", update + "\"EmailID\":\"j18n" + suffix + "@x.local\",\"Password\":\"Old@123\"}}")).ID);
            // New@123 is accepted as the current password after the previous update, so a
            // successful update also sets the password from ComparePassword.
            Assert.Equal(shopper, ServiceHostFixture.Read<Shopper>(service.User("UpdateShopperDetails", update + "\"EmailID\":\"j18n" + suffix + "@x.local\",\"Password\":\"New@123\"}}")).ID);
        }

        [Fact]
        public void AProductLeavesTheWishList()
        {
            string suffix = StorefrontRows.Suffix();
            int shopper = StorefrontRows.Shopper("j18wl" + suffix, 0);
            // The product row is written directly, and its item number is unique per run.
            int product = StorefrontRows.Insert("INSERT INTO core.product (CatalogItemNo, Description) VALUES ('j18wl" + suffix + "', 'j18 wished')");
            // The add's reply is not checked; the wish-list read that follows confirms it.
            service.User("AddToShopperWishList", "{\"objWishList\":{\"ProductID\":" + product + ",\"ShopperID\":" + shopper + ",\"Price\":4,\"Qty\":2}}");
            Product wished = ServiceHostFixture.Read<Shopper>(service.User("GetWishListByShopperID", "{\"shopperID\":" + shopper + "}")).WishList.Products.Single();
            Assert.Equal("j18wl" + suffix, wished.ItemNo);

            Assert.Equal(shopper, ServiceHostFixture.Read<Shopper>(service.User("RemoveFromWishList", "{\"shopperID\":" + shopper + ",\"productID\":" + product + "}")).ID);
            // Once the only product is removed, the wish-list reply is the JSON literal null.
            Assert.Equal("null", service.User("GetWishListByShopperID", "{\"shopperID\":" + shopper + "}"));
        }
    }
}
