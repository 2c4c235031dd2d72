/*
 * Checks the shopper and company operations of the admin service. Register creates a company and
 * its first shopper in one call, with names and an email that carry a per-test random suffix. The
 * tests then find that pair through listings, searches and detail reads. The registered last name
 * and address contain an apostrophe, an ampersand and angle brackets, and later reads must return
 * them unchanged. Some replies go through JobReply.Result with the operation name and the rest are
 * read directly as data contracts. The lookup test relies only on seeded rows.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Shoppers (IShopper of AdminService): companies, their shoppers, lookups.</summary>
    [Collection("Service")]
    public class ShopperJobTests
    {
        private readonly ServiceHostFixture service;

        public ShopperJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// The suffix appears in the company name, the last name and the email, so a search by any
        /// of these matches only this registration.
        /// </summary>
        private Shopper Register(string suffix)
        {
            return ServiceHostFixture.Read<Shopper>(service.Admin("RegistrationCompanyAndShopper",
                "{\"objCompany\":{\"Name\":\"j10Shop" + suffix + "\",\"Address\":{\"AddressInfo\":\"1 <Main>\",\"City\":{\"Name\":\"Dallas\"},"
                + "\"State\":{\"ID\":3},\"Country\":{\"ID\":234},\"PhoneNumber\":\"5551234567\",\"ZipCode\":\"75001\"}},"
                + "\"objShopper\":{\"FirstName\":\"Cy\",\"LastName\":\"j10" + suffix + " O'Neil & Sons\",\"EmailID\":\"j10sh" + suffix + "@x.local\",\"Password\":\"Pass@123\"},\"userId\":1}"));
        }

        [Fact]
        public void ACompanyListsItsShoppersAndContact()
        {
            string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            Shopper shopper = Register(suffix);
            int companyID = shopper.Company.ID;

            // Reads page index 0 with up to 10 rows through JobReply.Result. The next assertions
            // require the new shopper to be among those rows and Count to equal the number of rows
            // returned.
            GridModel all = ServiceHostFixture.Read<GridModel>(JobReply.Result(service.Admin("GetAllShopper",
                "{\"objPageSort\":{\"Index\":0,\"RecordPerPage\":10}}"), "GetAllShopper"));
            Assert.Contains(all.UsersResult, s => s.ID == shopper.ID && s.Company.ID == companyID);
            Assert.Equal(all.UsersResult.Length, all.Count);

            // Single requires the new company to have exactly one shopper, the one just
            // registered.
            Assert.Equal(shopper.ID, ServiceHostFixture.Read<Shopper[]>(service.Admin("GetShopperListByCompanyID", "{\"CompanyId\":" + companyID + "}")).Single().ID);
            GridModel ofCompany = ServiceHostFixture.Read<GridModel>(JobReply.Result(service.Admin("GetShoppersForCompany",
                "{\"objCompany\":{\"ID\":" + companyID + "}}"), "GetShoppersForCompany"));
            Assert.Equal(1, ofCompany.Count);
            Shopper details = ServiceHostFixture.Read<Shopper>(service.Admin("GetShopperDetailsbyID", "{\"ShopperID\":" + shopper.ID + "}"));
            Assert.Equal("j10sh" + suffix + "@x.local", details.EmailID);
            // The apostrophe and ampersand in the last name must come back unchanged.
            Assert.Equal("j10" + suffix + " O'Neil & Sons", details.LastName);
            Assert.Equal(shopper.ID, ServiceHostFixture.Read<Shopper>(JobReply.Result(service.Admin("GetShopperByID", "{\"id\":" + shopper.ID + "}"), "GetShopperByID")).ID);

            Assert.Equal(companyID, ServiceHostFixture.Read<Company[]>(service.Admin("SearchCompanyUserDetails",
                "{\"objSearchCompany\":{\"Name\":\"j10Shop" + suffix + "\"}}")).Single().ID);
            // Sends the suffixed value as FirstName along with an empty Company object; Single
            // requires exactly one match.
            Assert.Equal(shopper.ID, ServiceHostFixture.Read<Shopper[]>(service.Admin("SearchShopperDetails",
                "{\"objSearchShopper\":{\"FirstName\":\"j10" + suffix + "\",\"Company\":{}}}")).Single().ID);
            Assert.Contains(ServiceHostFixture.Read<Company[]>(service.Admin("GetAllCompany", "{}")), c => c.ID == companyID);

            Company company = ServiceHostFixture.Read<Company>(service.Admin("GetCompanydetailsbyID", "{\"CompanyId\":" + companyID + "}"));
            // Passes the company's address ID as the contact ID, together with the shopper ID.
            Contact contact = ServiceHostFixture.Read<Contact>(service.Admin("GetContactByID",
                "{\"contactID\":" + company.Address.ID + ",\"shopperID\":" + shopper.ID + "}"));
            Assert.Equal(companyID, contact.CompanyID);
            // The angle brackets in the address must come back unchanged.
            Assert.Equal("1 <Main>", contact.Address);
            Assert.Equal("5551234567", contact.PhoneNumber);
        }

        [Fact]
        public void ShoppersAndCompaniesAreDeactivatedAndDeleted()
        {
            Shopper shopper = Register(Guid.NewGuid().ToString("N").Substring(0, 8));
            int companyID = shopper.Company.ID;
            // Deactivation replies with the shopper, and a fresh read must show it inactive.
            Assert.Equal(shopper.ID, ServiceHostFixture.Read<Shopper>(service.Admin("DeActivatedShopper", "{\"ShopperID\":" + shopper.ID + ",\"userId\":1}")).ID);
            Assert.False(ServiceHostFixture.Read<Shopper>(service.Admin("GetShopperDetailsbyID", "{\"ShopperID\":" + shopper.ID + "}")).IsActive);
            Assert.Equal(companyID, ServiceHostFixture.Read<Company>(service.Admin("DeActivatedCompany", "{\"CompanyID\":" + companyID + ",\"userId\":1}")).ID);

            Assert.Equal(shopper.ID, ServiceHostFixture.Read<Shopper>(service.Admin("DeleteShopperUser", "{\"ShopperID\":" + shopper.ID + ",\"userId\":1}")).ID);
            // Deleting the same shopper a second time does not fail; it replies with a shopper
            // whose ID is 0.
            Assert.Equal(0, ServiceHostFixture.Read<Shopper>(service.Admin("DeleteShopperUser", "{\"ShopperID\":" + shopper.ID + ",\"userId\":1}")).ID);
            Assert.Equal(companyID, ServiceHostFixture.Read<Company>(service.Admin("DeleteCompany", "{\"CompanyID\":" + companyID + ",\"userId\":1}")).ID);
            // After deletion the company no longer appears in the full company list.
            Assert.DoesNotContain(ServiceHostFixture.Read<Company[]>(service.Admin("GetAllCompany", "{}")), c => c.ID == companyID);
        }

        [Fact]
        public void LookupsAnswerFromTheSeed()
        {
            Assert.Equal("United States", ServiceHostFixture.Read<string>(service.Admin("GetCountryNameByID", "{\"countryID\":234}")));
            Assert.Equal("Ontario", ServiceHostFixture.Read<string>(service.Admin("GetStateNameByID", "{\"stateID\":4}")));
            // The parameter named stateID carries country ID 234 here, and the seed must hold
            // three states for it.
            Assert.Equal(3, ServiceHostFixture.Read<State[]>(service.Admin("GetStateByCountryID", "{\"stateID\":234}")).Length);
            Assert.Contains(ServiceHostFixture.Read<Country[]>(service.Admin("GetCountryList", "{}")), c => c.Name == "Canada");
            Assert.Contains(ServiceHostFixture.Read<ShippingMethod[]>(service.Admin("GetShippingMethod", "{}")), m => m.Value == "GROUND");
            Assert.Contains(ServiceHostFixture.Read<PaymentMethods[]>(service.Admin("GetPaymentMethods", "{}")), m => m.Name == "Purchase Order");
            Assert.Contains(ServiceHostFixture.Read<Role[]>(service.Admin("GetAllRoles", "{\"filter\":\"\",\"userid\":1}")), r => r.Name == "Administrator");
        }

        [Fact]
        public void AShopperRegistersWithBudget()
        {
            string email = "j10bud" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@x.local";
            // The budget is nested inside the shopper, and its amount and payment method must come
            // back as they were sent.
            Shopper shopper = ServiceHostFixture.Read<Shopper>(service.Admin("RegisterShopperandBudget",
                "{\"objShopper\":{\"FirstName\":\"Di\",\"LastName\":\"Fox\",\"EmailID\":\"" + email + "\",\"Password\":\"Pass@123\","
                + "\"budget\":{\"Amount\":250.5,\"period\":1,\"PaymentMethod\":{\"ID\":2}}},\"userId\":1}"));
            Assert.Equal(email, shopper.EmailID);
            Assert.Equal(250.5m, shopper.budget.Amount);
            Assert.Equal(2, shopper.budget.PaymentMethod.ID);
        }
    }
}
