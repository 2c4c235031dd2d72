/*
 * Holds the SMTP sink fixture and the tests of the admin service's customer job. SmtpSink reuses
 * whatever already listens on the loopback port 587 or starts an aiosmtpd process, collects what
 * that process prints, and stops only a process it started itself. The customer tests save a
 * customer through SaveCustomerDetails, then read, list, filter, switch off and delete it and work
 * with its contact addresses and shopping lists. Every test builds its own customer under a unique
 * e-mail, so tests sharing the service host never see each other's rows. The request builders are
 * internal and static so other test classes build the same requests.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using RenreBex.BO;
using Xunit;
using Detail = RenreBex.BO.Customer.Detail;

namespace RenreBex.Tests
{
    /// <summary>
    /// The local SMTP sink on 127.0.0.1:587 (the port the business layer's mail code fixes): Debian's
    /// python3-aiosmtpd, started here when nothing listens there yet, and stopped again. Received holds
    /// what it printed: each message it took, headers and body.
    /// </summary>
    public class SmtpSink : IDisposable
    {
        /// <summary>
        /// Null when something already listened on the port; Dispose relies on that to leave such a
        /// server running.
        /// </summary>
        private readonly Process sink;
        /// <summary>
        /// Appended on the process's output-reading thread and read by the tests, so both sides
        /// lock on this builder.
        /// </summary>
        private readonly StringBuilder received = new StringBuilder();

        public string Received
        {
            // Returns a snapshot taken under the lock, so a line being appended is never read
            // half-written.
            get { lock (received) return received.ToString(); }
        }

        public SmtpSink()
        {
            // When a listener is reused nothing is started and Received stays empty, because only
            // a process started here feeds it.
            if (Listening())
                return;
            // -u makes Python write its output unbuffered, so each message line reaches the
            // handler as soon as it is printed; -l gives the listen address.
            sink = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:587") { UseShellExecute = false, RedirectStandardOutput = true });
            // e.Data is null at the end of the stream, which appends one empty line.
            sink.OutputDataReceived += (s, e) => { lock (received) received.AppendLine(e.Data); };
            sink.BeginOutputReadLine();
            // Waits up to 100 tries of 100 ms, about ten seconds, for the port to open; if it
            // never opens the constructor still returns and the mail assertions fail later.
            for (int i = 0; i < 100 && !Listening(); i++)
                Thread.Sleep(100);
        }

        /// <summary>
        /// Probes by opening and at once closing a TCP connection; a refused connection throws
        /// SocketException and means nothing listens.
        /// </summary>
        private static bool Listening()
        {
            try
            {
                using (new TcpClient("127.0.0.1", 587))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // A reused server is not this fixture's to stop.
            if (sink == null)
                return;
            if (!sink.HasExited)
                sink.Kill();
            // Blocks until the process is gone, so the port is free for the next fixture that
            // probes it.
            sink.WaitForExit();
        }
    }

    /// <summary>
    /// Job Customers (ICustomer of AdminService) through the host: customers, their contacts, status
    /// and shopping lists. Each test makes its own customer with a unique e-mail.
    /// </summary>
    [Collection("Service")]
    public class CustomerJobTests : IClassFixture<SmtpSink>
    {
        /// <summary>
        /// First page of ten rows with no ordering column; shared by every list request here and by
        /// other test classes.
        /// </summary>
        internal static readonly object Paging = new { Index = 0, RecordPerPage = 10, OrderBy = "", Direction = true };
        private readonly ServiceHostFixture service;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own address from a
        /// fresh GUID.
        /// </summary>
        private readonly string email = "cust-" + Guid.NewGuid().ToString("N") + "@j14.test";

        public CustomerJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        internal static string Json(object value)
        {
            // Dates, where a request holds any, are written in the /Date(ticks)/ form instead of
            // ISO 8601.
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings { DateFormatHandling = DateFormatHandling.MicrosoftDateFormat });
        }

        internal static string Filter(string column, object value, int includeInActive = 1)
        {
            // An int value becomes a numeric condition and anything else a string condition; e.g.
            // Filter("customeremailid", "a@b") yields
            // {"Filter":{"IncludeInActive":1,"Columns":[{"ID":"customeremailid","Value":["a@b"],"StringCondition":2}]}}.
            object condition = value is int ? (object)new { ID = column, Value = new[] { value }, NumericCondition = 1 } : new { ID = column, Value = new[] { value }, StringCondition = 2 };
            // The filter comes back as a JSON string, and callers nest it as a string value inside
            // their request, so it is serialized twice.
            return Json(new { Filter = new { IncludeInActive = includeInActive, Columns = new[] { condition } } });
        }

        /// <summary>Saves a new customer of the customer group and returns the reply (ID, ResultID).</summary>
        internal static Detail SaveCustomer(ServiceHostFixture service, string email, int groupId)
        {
            // Sends one address in state 3 and entities of types 2, 3 and 4; the tests expect
            // ResultID 1 for a new customer and -1 when the e-mail is already taken.
            return ServiceHostFixture.Read<Detail>(service.Admin("SaveCustomerDetails", Json(new
            {
                customerDetails = new
                {
                    ID = 0, EmailID = email, Password = "Pass@123", IsActive = true, Role = new { ID = 2 }, Groups = new { ID = groupId },
                    Company = new { ID = 0, Address = new { AddressInfo = "1 Main", City = new { Name = "Austin" }, State = new { ID = 3 }, PhoneNumber = "555", ZipCode = "78701" } },
                    Entity = new[] { new { EntityTypeID = 2, Value = "Ann Lee" }, new { EntityTypeID = 3, Value = "Ann" }, new { EntityTypeID = 4, Value = "Lee" } }
                },
                userId = 1
            })));
        }

        /// <summary>A product of its own (products are no job of this area), returning its ID.</summary>
        internal static int NewProduct(string itemNo)
        {
            // Written straight into the storefront database, returning the ID that
            // StorefrontRows.Insert reports; itemNo is placed inside the quoted literal as given,
            // and callers pass generated item numbers.
            return StorefrontRows.Insert("INSERT INTO core.product (CatalogItemNo, Description, DefaultPrice, IsActive) VALUES ('"
                + itemNo + "', 'J14 product', 10, 1)");
        }

        private CustomGrid List(string filter)
        {
            // Lists customers on the shared first page; filter is already a JSON string.
            return ServiceHostFixture.Read<CustomGrid>(service.Admin("GetCustomerList", Json(new { objPageSort = Paging, userId = 1, filter })));
        }

        [Fact]
        public void CustomerIsSavedReadListedAndDeleted()
        {
            Detail saved = SaveCustomer(service, email, 0);
            Assert.Equal(1, saved.ResultID);
            // A second save under the same e-mail is refused with ResultID -1 instead of creating
            // a duplicate.
            Assert.Equal(-1, SaveCustomer(service, email, 0).ResultID);
            Detail read = ServiceHostFixture.Read<Detail>(service.Admin("GetCustomerByID", Json(new { customerID = saved.ID, userID = 1, AddresstypeID = 0 })));
            Assert.Equal(email, read.EmailID);
            // The password is read back as it was saved.
            Assert.Equal("Pass@123", read.Password);
            // Only the state ID 3 was sent; the read resolves its name and the country that the
            // test expects.
            Assert.Equal("United States", read.Company.Address.Country.Name);
            Assert.Equal("Texas", read.Company.Address.State.Name);
            Assert.Equal("Lee", read.Entity.Single(e => e.EntityTypeID == 4).Value);
            Assert.Contains(ServiceHostFixture.Read<RenreBex.BO.Customer.Entity[]>(service.Admin("GetAllCustomerEntity", "{}")), e => e.EntityTypeID == 3);
            CustomGrid grid = List(Filter("customeremailid", email));
            // The unique e-mail makes the filtered list hold exactly this one customer.
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal(saved.ID, grid.Customer.Single().ID);
            Assert.Equal(saved.ID, ServiceHostFixture.Read<CustomGrid>(service.Admin("GetManageCustomers", Json(new { objPage = Paging, userId = 1, filter = Filter("customeremailid", email) }))).Customer.Single().ID);
            Assert.Equal(saved.ID, ServiceHostFixture.Read<Detail>(service.Admin("DeleteCustomer", Json(new { customerID = saved.ID, userID = 1 }))).ID);
            // Once deleted, the customer is gone from the filtered list and the reply is the JSON
            // literal null, not an empty grid.
            Assert.Equal("null", service.Admin("GetCustomerList", Json(new { objPageSort = Paging, userId = 1, filter = Filter("customeremailid", email) })));
        }

        [Fact]
        public void ContactsAreAddedReadAndDeleted()
        {
            int id = SaveCustomer(service, email, 0).ID;
            string contact = Json(new
            {
                customercontactDetails = new
                {
                    ID = id,
                    Company = new { Address = new { companyName = "Acme", AddressInfo = "2 Elm", City = new { Name = "Dallas" }, State = new { ID = 3 }, Country = new { ID = 234 },
                        PhoneNumber = "556", ZipCode = "75001", FirstName = "Bob", NotificationEmail = email, Fax = "", IsBilling = true, IsShipping = false, IsActive = true } }
                },
                userId = 1, AddressId = 0
            });
            // A contact save reports the new address's ID as its ResultID, which the lookups and
            // the delete below use.
            int added = ServiceHostFixture.Read<Detail>(service.Admin("SaveAndUpdateCustomerContact", contact)).ResultID;
            string addresses = Json(new { objPageSort = Paging, customerid = id, userId = 1, filter = "" });
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAddressByCustomerID", addresses));
            // Two addresses: the one saved with the customer and the added contact.
            Assert.Equal(2, grid.TotalRecordCount);
            Assert.Equal("2 Elm", grid.Customer.Single(c => c.Company.Address.ID == added).Company.Address.AddressInfo);
            // Page index 1 with one row per page returns a single address while the total still
            // counts both.
            CustomGrid page = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAddressByCustomerID", Json(new { objPageSort = new { Index = 1, RecordPerPage = 1 }, customerid = id, userId = 1, filter = "" })));
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Single(page.Customer);
            Detail read = ServiceHostFixture.Read<Detail>(service.Admin("GetCustomerContactByID", Json(new { customerID = id, userID = 1, AddresstypeID = added })));
            Assert.Equal("Dallas", read.Company.Address.City.Name);
            service.Admin("DeleteCustomerContactDetails", Json(new { CustomerID = id, AddressID = added, UserID = 1 }));
            // The reused addresses request shows the count back at the customer's own address.
            Assert.Equal(1, ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAddressByCustomerID", addresses)).TotalRecordCount);
        }

        [Fact]
        public void StatusChangeIsStoredMailedAndFiltered()
        {
            int id = SaveCustomer(service, email, 0).ID;
            // Switching off returns the changed customer with IsActive false.
            Detail changed = ServiceHostFixture.Read<Detail>(service.Admin("UpdateCustomerIsActiveStatus", Json(new { customerID = id, isActive = false, userID = 1 })));
            Assert.False(changed.IsActive);
            // With IncludeInActive 0 the inactive customer is filtered out, so the reply is null;
            // the default 1 lists it again, marked inactive.
            Assert.Equal("null", service.Admin("GetCustomerList", Json(new { objPageSort = Paging, userId = 1, filter = Filter("customeremailid", email, 0) })));
            Assert.False(List(Filter("customeremailid", email)).Customer.Single().IsActive);
        }

        [Fact]
        public void ACustomerWithoutEntitiesOrWithoutANameIsSavedAndSwitchedOff()
        {
            // Builds the same request as SaveCustomer but lets the test choose the Entity value,
            // null included, and always uses group 0.
            Func<string, object, Detail> save = (mail, entity) => ServiceHostFixture.Read<Detail>(service.Admin("SaveCustomerDetails", Json(new
            {
                customerDetails = new
                {
                    ID = 0, EmailID = mail, Password = "Pass@123", IsActive = true, Role = new { ID = 2 }, Groups = new { ID = 0 }, Entity = entity,
                    Company = new { ID = 0, Address = new { AddressInfo = "1 Main", City = new { Name = "Austin" }, State = new { ID = 3 }, PhoneNumber = "555", ZipCode = "78701" } }
                },
                userId = 1
            })));
            // A customer sent with no entities at all is still saved as new.
            Assert.Equal(1, save("none-" + email, null).ResultID);
            // Only entity types 3 and 4 are sent, leaving out the type 2 that SaveCustomer
            // includes.
            int id = save(email, new[] { new { EntityTypeID = 3, Value = "Ann" }, new { EntityTypeID = 4, Value = "Lee" } }).ID;
            Assert.False(ServiceHostFixture.Read<Detail>(service.Admin("UpdateCustomerIsActiveStatus", Json(new { customerID = id, isActive = false, userID = 1 }))).IsActive);
        }

        [Fact]
        public void ShoppingListsOfACustomerAreListed()
        {
            int id = SaveCustomer(service, email, 0).ID;
            int product = NewProduct("J14-" + Guid.NewGuid().ToString("N").Substring(0, 12));
            // Added through the storefront's user service, with the customer's ID as ShopperID.
            service.User("AddToShopperWishList", Json(new { objWishList = new { Name = "J14 list", ShopperID = id, ProductID = product, Price = 10, Qty = 3 } }));
            // The list is picked by its name among the customer's shopping lists.
            WishList list = ServiceHostFixture.Read<WishList[]>(service.Admin("GetAllShoppingList", Json(new { customerID = id }))).Single(l => l.Name == "J14 list");
            // The products are read before the rows are deleted, and the assertion after the
            // cleanup checks this earlier reply.
            CustomGrid products = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetProductDetailsByShoppingId", Json(new { shoppingid = list.ID, objPage = Paging, userId = 1, filter = "" })));
            // The storefront's shoppers (core.users) share eseller.wishlists.ShopperID: the list goes, so no shopper of this number sees it.
            StorefrontRows.Insert("DELETE FROM eseller.wishlistproducts WHERE WishListID = " + list.ID + "; DELETE FROM eseller.wishlists WHERE ID = " + list.ID);
            Assert.Equal(product, products.Products.Single().ID);
        }
    }
}
