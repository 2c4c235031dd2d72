/*
 * Tests dealer orders and quotes through the admin service, each on a customer made by
 * DealerCustomerJobTests.NewCustomer and a product inserted straight into the database by
 * NewProduct. The order test prices and searches the product, saves an order, lists it by the
 * customer's e-mail, changes its status, adds a tracking number and deletes it. The quote test
 * saves and updates a quote, reads and prices it, converts it to an order and deletes it. Wrapped
 * replies are read with ReadWrapped and the operation name, and deleting twice shows "1" and then
 * "0".
 */
using System;
using System.Configuration;
using System.Linq;
using MySqlConnector;
using RenreBex.BO;
using Xunit;
using Website = RenreBex.BO.DealerPortal.Website;

namespace RenreBex.Tests
{
    /// <summary>
    /// Dealer orders and quotes (IDealerOrder) through AdminService, for a customer and a product
    /// of the test's own.
    /// </summary>
    [Collection("Service")]
    public class DealerOrderJobTests
    {
        private readonly ServiceHostFixture service;

        public DealerOrderJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        private static string Json(object value)
        {
            return DealerCustomerJobTests.Json(value);
        }

        /// <summary>A catalogue product of the test's own (the product screens are another job's); returns its ID.</summary>
        internal static int NewProduct(string itemNo)
        {
            // Uses the connection string named "Default" from the configuration file.
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Default"].ConnectionString))
            {
                connection.Open();
                // Both statements run on one connection, so LAST_INSERT_ID returns the ID just
                // given to the new row; the item number fills both CatalogItemNo and Description,
                // and the price is fixed at 12.5.
                MySqlCommand command = new MySqlCommand("INSERT INTO core.product (CatalogItemNo, Description, DefaultPrice, IsActive, IsDeleted, CreatedBy, CreatedOn) VALUES (@no, @no, 12.5, 1, 0, 1, NOW()); SELECT LAST_INSERT_ID();", connection);
                command.Parameters.AddWithValue("@no", itemNo);
                // ExecuteScalar returns the ID boxed as a wider integer type, so Convert.ToInt32
                // is used instead of a cast.
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        private static object Order(int customerId, string email, int productId)
        {
            // One address object serves as both billing and shipping address, with both flags set.
            var address = new { ID = 0, FirstName = "Ann", LastName = "Lee", AddressInfo = "1 Main", CityName = "Austin", State = new { ID = 1 }, Country = new { ID = 234 }, ZipCode = "78701", PhoneNumber = "555", IsBilling = true, IsShipping = true };
            // Two units at 12.5 make 25, the figure sent as the line's SubTotal and GrandTotal and
            // as the order's SubTotal and Total.
            return new { ID = 0, Customer = new { ID = customerId, EmailID = email }, Address = address, ShippingAddress = address, SubTotal = 25, Total = 25, StatusID = new { ID = 1 },
                ShippingMethod = new { ID = 1, Name = "Ground" }, Payment = new { ID = 0, PONumber = "PO-1", Type = new { ID = 1 } }, IsActive = true,
                Products = new[] { new { ID = productId, Quantity = 2, Price = 12.5, SubTotal = 25, GrandTotal = 25, UOM = new { UID = 1, Name = "EA" } } } };
        }

        [Fact]
        public void OrderIsPricedSavedListedTrackedAndDeleted()
        {
            string suffix = Guid.NewGuid().ToString("N");
            string email;
            int customerId = DealerCustomerJobTests.NewCustomer(service, suffix, out email);
            int productId = NewProduct("DP-" + suffix);
            object order = Order(customerId, email, productId);

            // The price list for the new product is expected to show its item number and a
            // quantity of 1.
            Product priced = ServiceHostFixture.Read<Product[]>(service.Admin("GetDealerPriceforProducts", Json(new { objProduct = new[] { new { ID = productId } }, userID = 1 }))).Single();
            Assert.Equal("DP-" + suffix, priced.ItemNo);
            Assert.Equal(1, priced.Quantity);
            // The discount reply is checked as raw text for a first tuple item of "Discounts
            // Applied".
            Assert.Contains("\"m_Item1\":\"Discounts Applied\"", service.Admin("ApplyDiscountForDealerProducts", Json(new { objWebsite = new { ID = 1, Order = order, CustomerDetail = new { ID = customerId } }, userID = 1 })));
            // Searching by the unique item number finds exactly this product.
            Assert.Equal(productId, ServiceHostFixture.Read<Product[]>(service.Admin("GetProductSearchForDealerOrders", Json(new { typename = "", typeValue = "", searchText = "DP-" + suffix, objWebsite = new { ID = 1, Order = new { ID = 0 }, CustomerDetail = new { ID = customerId } }, _userId = 1, filter = "" }))).Single().ID);

            Website saved = ServiceHostFixture.Read<Website>(service.Admin("SaveandUpdateDealerOrder", Json(new { objWebsite = new { ID = 1, Order = order }, emailID = email, userId = 1 })));
            int orderId = saved.Order.ID;
            Assert.Equal(1, saved.resultId);

            // The e-mail filter matches only this test's customer, so exactly one order is listed.
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetManageDealerOrder", Json(new { websiteid = 1, objPage = new { Index = 0, RecordPerPage = 10 }, userId = 1, filter = DealerCustomerJobTests.NameFilter("customeremailid", email) })));
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal(orderId, grid.Website.Single().Order.ID);
            Website details = ServiceHostFixture.Read<Website>(service.Admin("GetDealerOrderDetailsByID", Json(new { websiteid = 1, orderid = orderId, userID = 1 })));
            Assert.Equal(productId, details.Order.Products.Single().ID);

            // The status update reply is not checked; the history then holds two entries, the
            // starting status and this change.
            service.Admin("UpdateStatusByDealerOrderId", Json(new { websiteId = 1, orderId = orderId, statusId = 2, userId = 1 }));
            CustomGrid history = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetOrderStatusHistoryForDealer", Json(new { id = orderId, websiteId = 1, isorder = 1, objPage = new { Index = 0, RecordPerPage = 10 }, userId = 1, filter = "" })));
            Assert.Equal(2, history.TotalRecordCount);

            var tracked = new[] { new { ID = productId, ShippingTrackingNumber = new { ID = 1, TrackingNo = "1Z-" + suffix } } };
            // The tracking number goes both into the order's products and into objProduct; the
            // wrapped reply shows it on the order with OrderProductTrackingCount set.
            Website trackedOrder = DealerCustomerJobTests.ReadWrapped<Website>(service.Admin("UpdateDealerShippingandTrackingNo", Json(new { objWebsite = new { ID = 1, Order = new { ID = orderId, Products = tracked } }, objProduct = tracked, userId = 1 })), "UpdateDealerShippingandTrackingNo");
            Assert.Equal("1Z-" + suffix, trackedOrder.Order.TrackingNo);
            Assert.True(trackedOrder.Order.OrderProductTrackingCount);
            CustomGrid tracking = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllDealerTrackingByOrderId", Json(new { websiteid = 1, _orderId = orderId, objPage = new { Index = 0, RecordPerPage = 10 }, _userId = 1, filter = "" })));
            Assert.Equal("1Z-" + suffix, tracking.Products.Single().ShippingTrackingNumber.TrackingNo);

            string delete = Json(new { orderId = orderId, websiteId = 1, UserId = 1 });
            Assert.Equal("1", DealerCustomerJobTests.ReadWrapped<string>(service.Admin("DeleteOrderForDealer", delete), "DeleteOrderForDealer"));
            Assert.Equal("0", DealerCustomerJobTests.ReadWrapped<string>(service.Admin("DeleteOrderForDealer", delete), "DeleteOrderForDealer"));
        }

        [Fact]
        public void QuoteIsSavedReadConvertedToAnOrderAndDeleted()
        {
            string suffix = Guid.NewGuid().ToString("N");
            string email;
            int customerId = DealerCustomerJobTests.NewCustomer(service, suffix, out email);
            int productId = NewProduct("DQ-" + suffix);
            // Three units at 12.5 give 37.5, the SubTotal and GrandTotal of the quote line.
            var products = new[] { new { ID = productId, Quantity = 3, Price = 12.5, SubTotal = 37.5, GrandTotal = 37.5, UOM = new { UID = 1, Name = "EA" } } };

            // With id 0 the lambda creates a quote and with a quote's ID it updates that quote;
            // the total is sent as given, 310 and then 320, apart from the product lines.
            Func<int, decimal, Quote> save = (id, total) => DealerCustomerJobTests.ReadWrapped<Website>(service.Admin("SaveAndUpdateQuotesForDealer", Json(new { quoteInfo = new { ID = 1, Quote = new { ID = id, Total = total, Status = new { ID = 2 }, user = new { ID = 1 }, Comments = "first" } }, objCustomer = new[] { new { ID = customerId, EmailID = email } }, objProduct = products, userId = 1 })), "SaveAndUpdateQuotesForDealer").Quote;
            Quote saved = save(0, 310);
            int quoteId = saved.ID;
            Assert.Equal(1, saved.ResultId);
            Assert.Equal(310, saved.Total);
            Assert.Equal(2, saved.Status.ID);
            // The update keeps the quote's ID and stores the new total.
            saved = save(quoteId, 320);
            Assert.Equal(quoteId, saved.ID);
            Assert.Equal(320, saved.Total);
            // A quote with no customer and no products is refused with -1.
            Assert.Equal(-1, DealerCustomerJobTests.ReadWrapped<Website>(service.Admin("SaveAndUpdateQuotesForDealer", Json(new { quoteInfo = new { ID = 1, Quote = new { ID = 0, Status = new { ID = 1 }, user = new { ID = 1 } } }, objCustomer = new object[0], objProduct = new object[0], userId = 1 })), "SaveAndUpdateQuotesForDealer").Quote.ResultId);

            Website details = DealerCustomerJobTests.ReadWrapped<Website>(service.Admin("GetDealerQuoteDetailsbyID", Json(new { websiteid = 1, QuoteId = quoteId, UserId = 1, filter = "" })), "GetDealerQuoteDetailsbyID");
            Assert.Equal(productId, details.Product.ID);
            // Pricing the quote products for this customer returns a quote tied to that customer.
            Website priced = ServiceHostFixture.Read<Website>(service.Admin("GetPriceQuantityforDealerProducts", Json(new { objProduct = products, objCus = new { ID = customerId }, userID = 1 })));
            Assert.Equal(customerId, priced.Quote.Customer.ID);
            Assert.Equal(2, ServiceHostFixture.Read<Website>(service.Admin("UpdateDealerQuoteStatusByID", Json(new { websiteid = 1, quoteid = quoteId, statusId = 2, userId = 1 }))).Quote.Status.ID);

            // The conversion reply is not checked; the order list by quote ID then shows an order
            // holding the product.
            service.Admin("SaveQuotetoOrderConversionForDealer", Json(new { websiteId = 1, customerID = customerId, quoteID = quoteId, objProduct = products, userId = 1 }));
            CustomGrid orders = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetDealerOrderDetailsByQuoteID", Json(new { quoteID = quoteId, websiteId = 1, objPage = new { Index = 0, RecordPerPage = 10 }, userID = 1, filter = "" })));
            Assert.Equal(productId, orders.Order.Single().Products.Single().ID);

            string delete = Json(new { websiteid = 1, QuoteId = quoteId, UserId = 1 });
            Assert.Equal("1", DealerCustomerJobTests.ReadWrapped<string>(service.Admin("DeleteDealerQuote", delete), "DeleteDealerQuote"));
            Assert.Equal("0", DealerCustomerJobTests.ReadWrapped<string>(service.Admin("DeleteDealerQuote", delete), "DeleteDealerQuote"));
        }
    }
}
