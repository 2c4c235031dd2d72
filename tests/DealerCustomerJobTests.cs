/*
 * Tests the dealer customer operations of the admin service: customer groups, companies, customers
 * and their contact addresses. Each test puts a fresh Guid into names and e-mail addresses so
 * filters and duplicate checks meet only its own rows. The static helpers build request bodies
 * from anonymous objects serialized with Json.NET, and the dealer order tests use them too, taking
 * their customers from NewCustomer. A refused save shows -1 in resultId or ResultID, while several
 * status changes and deletes answer with the affected ID as text.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using RenreBex.BO;
using Xunit;
using Website = RenreBex.BO.DealerPortal.Website;

namespace RenreBex.Tests
{
    /// <summary>
    /// Dealer customers (IDealerCustomer) through AdminService: customer groups, companies,
    /// customers and their contacts, each on rows of its own (a Guid suffix).
    /// </summary>
    [Collection("Service")]
    public class DealerCustomerJobTests
    {
        private readonly ServiceHostFixture service;

        public DealerCustomerJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        internal static string Json(object value)
        {
            // Property names of the anonymous objects become the JSON keys exactly as written,
            // casing included.
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>Reads the reply of an operation whose reply is wrapped (BodyStyle Wrapped).</summary>
        internal static T ReadWrapped<T>(string reply, string operation)
        {
            return ServiceHostFixture.Read<T>(JobReply.Result(reply, operation));
        }

        internal static string NameFilter(string column, string value)
        {
            // Builds the filter text the grid operations take. For column "groupName" and value
            // "DG-x" it gives {"Filter":{"Columns":[{"ID":"groupName","Value":["DG-x"]}]}}; the
            // caller serializes this string again inside the request, so it travels as a JSON
            // string, not as a nested object.
            return Json(new { Filter = new { Columns = new[] { new { ID = column, Value = new[] { value } } } } });
        }

        internal static object Company(string name)
        {
            // A new company (ID 0) with an address in country 234, which the customer read below
            // expects back as United States.
            return new { ID = 1, Company = new { ID = 0, Name = name, IsActive = true, Address = new { AddressInfo = "1 Main", City = new { Name = "Austin" }, State = new { ID = 1 }, Country = new { ID = 234 }, ZipCode = "78701", PhoneNumber = "555" } } };
        }

        internal static object Customer(string email, int companyId, int groupId)
        {
            // Groups ID 0 saves the customer without a group; the company address is sent here
            // without a country.
            return new { ID = 1, CustomerDetail = new { ID = 0, EmailID = email, Password = "Pw@12345", IsActive = true, Role = new { ID = 1 }, Groups = new { ID = groupId },
                Company = new { ID = companyId, Address = new { AddressInfo = "1 Main", City = new { Name = "Austin" }, State = new { ID = 1 }, ZipCode = "78701", PhoneNumber = "555" } },
                Entity = new[] { new { EntityTypeID = 3, Value = "Ann" }, new { EntityTypeID = 4, Value = "Lee" } } } };
        }

        /// <summary>A new company and a customer of it; returns the customer's ID.</summary>
        internal static int NewCustomer(ServiceHostFixture service, string suffix, out string email)
        {
            // Company name and e-mail both carry the suffix, so each call makes a company and
            // customer no other test can clash with; email is handed back for later filtering.
            int companyId = ServiceHostFixture.Read<Website>(service.Admin("RegisterCompanyInformations", Json(new { objCompany = Company("DC-" + suffix), userId = 1 }))).Company.ID;
            email = "dc-" + suffix + "@dealer.test";
            return ServiceHostFixture.Read<Website>(service.Admin("SaveDealerCustomerDetails", Json(new { objWebsite = Customer(email, companyId, 0), userId = 1 }))).CustomerDetail.ID;
        }

        [Fact]
        public void CustomerGroupIsSavedListedSwitchedOffAndDeleted()
        {
            string name = "DG-" + Guid.NewGuid().ToString("N");
            string save = Json(new { objWebsite = new { ID = 1, CustomerGroup = new { ID = 0, Name = name, IsActive = true } }, userId = 1 });
            // For this operation resultId carries the new group's ID, so any positive value means
            // success, and saving the same name again gives -1.
            int id = ServiceHostFixture.Read<Website>(service.Admin("SaveandUpdateDealerCustomerGroupDetails", save)).resultId;
            Assert.True(id > 0);
            Assert.Equal(-1, ServiceHostFixture.Read<Website>(service.Admin("SaveandUpdateDealerCustomerGroupDetails", save)).resultId);

            // The name filter matches only this test's group, which makes a count of exactly one
            // possible.
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllDealerCustomerGroupListForGrid",
                Json(new { websiteId = 1, objPage = new { Index = 0, RecordPerPage = 10 }, filter = NameFilter("groupName", name), userId = 1 })));
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal(id, grid.Website.Single().CustomerGroup.ID);
            Assert.Contains(ServiceHostFixture.Read<Groups[]>(service.Admin("GetAllDealerCustomerGroups", Json(new { websiteID = 1, userid = 1, userXmlFilter = "" }))), g => g.ID == id);

            // The status change answers with the group's ID as text.
            Assert.Equal(id.ToString(), ServiceHostFixture.Read<string>(service.Admin("UpdateDealerCustomerGroupIsActiveStatus", Json(new { websiteid = 1, customerGroupId = id, isActive = false, userid = 1 }))));
            string byId = Json(new { websiteId = 1, customerGroupId = id, userId = 1 });
            Assert.False(ServiceHostFixture.Read<Website>(service.Admin("GetDealerCustomerGroupByID", byId)).CustomerGroup.IsActive);
            Assert.Equal(id.ToString(), ServiceHostFixture.Read<string>(service.Admin("DeleteDealerCustomerGroup", byId)));
            // After the delete, the read reply is the literal "null".
            Assert.Equal("null", service.Admin("GetDealerCustomerGroupByID", byId));
        }

        [Fact]
        public void CompanyListPagesFiltersAndRefusesATakenName()
        {
            string suffix = Guid.NewGuid().ToString("N");
            Website first = ServiceHostFixture.Read<Website>(service.Admin("RegisterCompanyInformations", Json(new { objCompany = Company("DC-" + suffix + "-a"), userId = 1 })));
            service.Admin("RegisterCompanyInformations", Json(new { objCompany = Company("DC-" + suffix + "-b"), userId = 1 }));
            // A third save with the "-a" name is refused with -1 in Company.resultId.
            Assert.Equal(-1, ServiceHostFixture.Read<Website>(service.Admin("RegisterCompanyInformations", Json(new { objCompany = Company("DC-" + suffix + "-a"), userId = 1 }))).Company.resultId);

            // Index 1 with RecordPerPage 1, ordered by companyName, asks for the second row of the
            // filtered list: "-a" is row 0 and "-b" row 1, while TotalRecordCount still counts
            // both companies.
            CustomGrid page = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllDealerCustomerCompanyList",
                Json(new { objPage = new { Index = 1, RecordPerPage = 1, OrderBy = "companyName", Direction = true }, filter = NameFilter("companyName", "DC-" + suffix), websiteid = 1, userId = 1 })));
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal("DC-" + suffix + "-b", page.Website.Single().Company.Name);

            int id = first.Company.ID;
            string byId = Json(new { _companyId = id, websiteid = 1, userId = 1 });
            Assert.Equal("1 Main", ServiceHostFixture.Read<Website>(service.Admin("GetDealerCompanyDetailsbyId", byId)).Company.Address.AddressInfo);
            // Its reply is not checked; the read that follows shows the change.
            service.Admin("UpdateDealerIsactiveByCompanyId", Json(new { _companyId = id, websiteid = 1, isActive = false, userId = 1 }));
            Assert.False(ServiceHostFixture.Read<Website>(service.Admin("GetDealerCompanyDetailsbyId", byId)).Company.IsActive);
            // The delete answers with a company object holding the deleted ID, and the full
            // company list no longer contains it.
            Assert.Equal(id, ServiceHostFixture.Read<Website>(service.Admin("DeleteDealerCompanyDetails", Json(new { companyID = id, websiteid = 1, userId = 1 }))).Company.ID);
            Assert.DoesNotContain(ServiceHostFixture.Read<Company[]>(service.Admin("GetAllDealerCompanys", "{}")), c => c.ID == id);
        }

        [Fact]
        public void CustomerAndContactAreSavedReadAndDeleted()
        {
            string suffix = Guid.NewGuid().ToString("N");
            int companyId = ServiceHostFixture.Read<Website>(service.Admin("RegisterCompanyInformations", Json(new { objCompany = Company("DC-" + suffix), userId = 1 }))).Company.ID;
            string save = Json(new { objWebsite = Customer("dc-" + suffix + "@dealer.test", companyId, 0), userId = 1 });
            Website saved = ServiceHostFixture.Read<Website>(service.Admin("SaveDealerCustomerDetails", save));
            int id = saved.CustomerDetail.ID;
            // A new customer gets ResultID 1, and saving the same request again, with the same
            // e-mail, gives -1.
            Assert.Equal(1, saved.CustomerDetail.ResultID);
            Assert.Equal(-1, ServiceHostFixture.Read<Website>(service.Admin("SaveDealerCustomerDetails", save)).CustomerDetail.ResultID);

            Website customer = ServiceHostFixture.Read<Website>(service.Admin("GetDealerCustomerByID", Json(new { websiteId = 1, customerID = id, userId = 1, addresstypeID = 0 })));
            Assert.Equal("dc-" + suffix + "@dealer.test", customer.CustomerDetail.EmailID);
            // The password is expected back as sent, and country and state come back as names
            // although only IDs were sent.
            Assert.Equal("Pw@12345", customer.CustomerDetail.Password);
            Assert.Equal("United States", customer.CustomerDetail.Company.Address.Country.Name);
            Assert.Equal("California", customer.CustomerDetail.Company.Address.State.Name);

            // The contact goes on the customer: ID is the customer's ID and the address sits under
            // Company.
            var contact = new { ID = id, Company = new { Address = new { companyName = "DC", AddressInfo = "2 Side", City = new { Name = "Dallas" }, State = new { ID = 1 }, Country = new { ID = 234 }, ZipCode = "75001", PhoneNumber = "1", FirstName = "Bo", IsBilling = true, IsShipping = true, IsActive = true } } };
            // AddressId 0 adds a new address, and ResultID then carries its ID, which the list,
            // the read and the delete below use.
            int addressId = ServiceHostFixture.Read<Website>(service.Admin("SaveAndUpdateDealerCustomerContact", Json(new { objWebsite = new { ID = 1, CustomerDetail = contact }, userId = 1, AddressId = 0 }))).CustomerDetail.ResultID;
            Assert.True(addressId > 0);
            CustomGrid addresses = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetDealerAddressByCustomerID", Json(new { objPageSort = new { Index = 0, RecordPerPage = 10 }, websiteID = 1, customerid = id, userId = 1, filter = "" })));
            Assert.Contains(addresses.Customer, c => c.Company.Address.ID == addressId);
            // The address ID is sent as AddresstypeID.
            Assert.Equal("Dallas", ServiceHostFixture.Read<Website>(service.Admin("GetDealerCustomerContactByID", Json(new { websiteID = 1, customerID = id, userID = 1, AddresstypeID = addressId }))).CustomerDetail.Company.Address.City.Name);

            // The contact is deleted before its customer; both replies are the customer's ID as
            // text.
            Assert.Equal(id.ToString(), ServiceHostFixture.Read<string>(service.Admin("DeleteDealerCustomerContactDetails", Json(new { websiteID = 1, CustomerID = id, AddressID = addressId, UserID = 1 }))));
            Assert.Equal(id.ToString(), ServiceHostFixture.Read<string>(service.Admin("DeleteDealerCustomer", Json(new { websiteID = 1, customerID = id, userID = 1 }))));
        }

        [Fact]
        public void CustomersOfAGroupAreListed()
        {
            string suffix = Guid.NewGuid().ToString("N");
            // The group's ID comes from resultId and goes into the customer's Groups before the
            // list is asked for that group.
            int groupId = ServiceHostFixture.Read<Website>(service.Admin("SaveandUpdateDealerCustomerGroupDetails", Json(new { objWebsite = new { ID = 1, CustomerGroup = new { ID = 0, Name = "DG-" + suffix, IsActive = true } }, userId = 1 }))).resultId;
            int companyId = ServiceHostFixture.Read<Website>(service.Admin("RegisterCompanyInformations", Json(new { objCompany = Company("DC-" + suffix), userId = 1 }))).Company.ID;
            service.Admin("SaveDealerCustomerDetails", Json(new { objWebsite = Customer("dc-" + suffix + "@dealer.test", companyId, groupId), userId = 1 }));

            // Only the one customer saved with this group is expected in it.
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetDealerCustomerListByGroupID", Json(new { websiteid = 1, serchnmae = "", searhtype = 1, serchNameType = 0, customerGroupId = groupId, objPageSort = new { Index = 0, RecordPerPage = 10 }, userId = 1, filter = "" })));
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal("dc-" + suffix + "@dealer.test", grid.Website.Single().CustomerDetail.EmailID);
        }
    }
}
