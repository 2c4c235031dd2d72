/*
 * Drives the admin quote and order operations end to end through the shared service fixture. Each
 * test moves one record through save, read, listing, status change and delete, in that order,
 * because later calls use the id the save returned. The constructor makes a fresh customer and two
 * products whose names end in a random suffix, so tests sharing one store do not clash. Json,
 * Paging, Filter, SaveCustomer and NewProduct come from CustomerJobTests through the static using.
 * Line and Order build the anonymous payloads the operations receive.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;
using static RenreBex.Tests.CustomerJobTests;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Orders (IOrder of AdminService) through the host: quotes, their conversion to orders,
    /// orders, their status history and shipment tracking. Each test makes its own customer and
    /// products.
    /// </summary>
    [Collection("Service")]
    public class OrderJobTests
    {
        private readonly ServiceHostFixture service;
        /// <summary>
        /// Twelve hex characters of a new GUID. xUnit builds a new instance for each test, so every
        /// test gets its own customer and product names.
        /// </summary>
        private readonly string suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// product goes on quotes and orders. other is never added to one, so it is the product the
        /// searches are expected to offer.
        /// </summary>
        private readonly int customer, product, other;

        public OrderJobTests(ServiceHostFixture service)
        {
            this.service = service;
            customer = SaveCustomer(service, "order-" + suffix + "@j14.test", 0).ID;
            product = NewProduct("J14-A-" + suffix);
            other = NewProduct("J14-B-" + suffix);
        }

        internal static object Line(int product)
        {
            // One line of two units at 12.50, so SubTotal and GrandTotal are 25 (2 × 12.5), in
            // step with the totals Order and the quote payload send.
            return new { ID = product, Price = 12.5, CustomPrice = 12.5, Quantity = 2, UOM = new { UID = 0, Name = "EA" }, SubTotal = 25, GrandTotal = 25, SpecialNotes = "n" };
        }

        /// <summary>An order of one line (two at 12.50) for the customer, billed and shipped to one address.</summary>
        internal static object Order(int id, int customer, int product, params object[] coupons)
        {
            // A single address object serves as both billing and shipping, with both flags set.
            var address = new { ID = 0, companyName = "Acme", FirstName = "Ann", LastName = "Lee", AddressInfo = "1 Main", Country = new { ID = 234 }, State = new { ID = 3 },
                CityName = "Austin", ZipCode = "78701", PhoneNumber = "555", Fax = "", IsBilling = true, IsShipping = true, NotificationEmail = "ann@j14.test" };
            // The totals agree: SubTotal 25 from the one line plus ShippingCharge 5 gives Total
            // 30, which the order test reads back. PONumber PO-1 is checked after the read as
            // well.
            return new
            {
                ID = id, SubTotal = 25, ShippingCharge = 5, Total = 30, StatusID = new { ID = 1 }, Comments = "j14", ShippingMethod = new { ID = 1, Name = "Ground" },
                IsBillOrShip = true, Address = address, ShippingAddress = address, Products = new[] { Line(product) }, AppliedCoupons = coupons,
                Customer = new { ID = customer }, Payment = new { ID = 0, PONumber = "PO-1", Type = new { ID = 2 } }
            };
        }

        [Fact]
        public void QuoteIsSavedReadConvertedAndDeleted()
        {
            // ID 0 saves a new quote. The customer and the product lines go as separate arrays
            // beside quoteInfo.
            string save = Json(new { quoteInfo = new { ID = 0, Total = 25, Status = new { ID = 1 }, user = new { ID = 1 }, Comments = "j14 quote" },
                objCustomer = new[] { new { ID = customer, IsGuest = false } }, objProduct = new[] { Line(product) }, userId = 1 });
            // The test expects ResultId 1 for this new quote.
            Quote saved = DealerCustomerJobTests.ReadWrapped<Quote>(service.Admin("SaveAndUpdateQuotes", save), "SaveAndUpdateQuotes");
            Assert.Equal(1, saved.ResultId);
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetManageQuotes", Json(new { objPage = Paging, userId = 1, filter = Filter("QuoteId", saved.ID) })));
            Assert.Equal(1, grid.TotalRecordCount);
            Quote read = DealerCustomerJobTests.ReadWrapped<Quote>(service.Admin("GetQuoteDetailsbyID", Json(new { QuoteId = saved.ID, UserId = 1, filter = "" })), "GetQuoteDetailsbyID");
            Assert.Equal(customer, read.Customer.ID);
            Assert.Equal(2, read.Products.Single(p => p.ID == product).Quantity);
            // Both product names start with "J14-", so this search could match either. It must
            // offer other and leave out product, which is already on the quote.
            Product[] found = ServiceHostFixture.Read<Product[]>(service.Admin("GetProductSearchForQuotes", Json(new { typename = "", typeValue = "", searchText = "J14-", Quoteid = saved.ID, _userId = 1, filter = "", customerid = customer })));
            Assert.Contains(found, p => p.ID == other);
            Assert.DoesNotContain(found, p => p.ID == product);
            // The status call answers with the quote, whose Status.ID must now be 2.
            Assert.Equal(2, ServiceHostFixture.Read<Quote>(service.Admin("UpdateQuoteStatusByID", Json(new { quoteid = saved.ID, statusId = 2, userId = 1 }))).Status.ID);
            // Converts the quote with the same line. The listing by quote id must then hold one
            // order carrying that one product.
            service.Admin("SaveQuotetoOrderConversion", Json(new { customerID = customer, quoteID = saved.ID, objProduct = new[] { Line(product) }, userId = 1 }));
            CustomGrid orders = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetOrderDetailsByQuoteID", Json(new { quoteID = saved.ID, objPage = Paging, userID = 1, filter = "" })));
            Assert.Equal(product, orders.Order.Single().Products.Single().ID);
            Assert.Equal("1", DealerCustomerJobTests.ReadWrapped<string>(service.Admin("DeleteQuote", Json(new { QuoteId = saved.ID, UserId = 1 })), "DeleteQuote"));
            // After the delete, the filtered grid reply is the literal text "null" rather than an
            // empty grid, so the raw reply is compared without being read.
            Assert.Equal("null", service.Admin("GetManageQuotes", Json(new { objPage = Paging, userId = 1, filter = Filter("QuoteId", saved.ID) })));
        }

        [Fact]
        public void OrderIsSavedReadTrackedAndDeleted()
        {
            // ID 0 saves a new order, and ResultId 1 is expected back.
            Order saved = ServiceHostFixture.Read<Order>(service.Admin("SaveandUpdateOrder", Json(new { objOrder = Order(0, customer, product), emailID = "", userId = 1 })));
            Assert.Equal(1, saved.ResultId);
            Order read = ServiceHostFixture.Read<Order>(service.Admin("GetOrderDetailsByID", Json(new { orderID = saved.ID, userID = 1 })));
            Assert.Equal(30, read.Total);
            Assert.Equal("PO-1", read.Payment.PONumber);
            Assert.Equal(product, read.Products.Single().ID);
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetManageOrder", Json(new { searchName = "", SearchType = 0, SearchNameType = 0, objPage = Paging, userId = 1, filter = Filter("orderid", saved.ID) })));
            Assert.Equal(saved.ID, grid.Order.Single().ID);
            service.Admin("UpdateStatusByOrderId", Json(new { orderId = saved.ID, statusId = 2, userId = 1 }));
            CustomGrid history = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetOrderStatusHistory", Json(new { id = saved.ID, isorder = 1, objPage = Paging, userId = 1, filter = "" })));
            // After the save and this single status change, the history must count two entries.
            Assert.Equal(2, history.TotalRecordCount);
            // The tracking number is tied to the product line and made unique by the suffix. The
            // same array goes inside _objOrder and as objProduct.
            var tracked = new[] { new { ID = product, ShippingTrackingNumber = new { ID = 1, TrackingNo = "1Z" + suffix } } };
            service.Admin("UpdateShippingandTrackingNo", Json(new { _objOrder = new { ID = saved.ID, Customer = new { ID = customer }, Products = tracked }, objProduct = tracked, userId = 1 }));
            CustomGrid tracking = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetAllTrackingByOrderId", Json(new { _orderId = saved.ID, objPage = Paging, _userId = 1, filter = "" })));
            Assert.Equal("1Z" + suffix, tracking.Products.Single().ShippingTrackingNumber.TrackingNo);
            // Sends a partial order with only ID, the new status 5 and the customer. Reading the
            // order back must show status 5.
            service.Admin("ChangeOrderStatus", Json(new { _objOrder = new { ID = saved.ID, StatusID = new { ID = 5 }, Customer = new { ID = customer } }, userID = 1 }));
            Assert.Equal(5, ServiceHostFixture.Read<Order>(service.Admin("GetOrderDetailsByID", Json(new { orderID = saved.ID, userID = 1 }))).StatusID.ID);
            Assert.Equal("1", DealerCustomerJobTests.ReadWrapped<string>(service.Admin("DeleteOrder", Json(new { orderId = saved.ID, UserId = 1 })), "DeleteOrder"));
            // As with quotes, a deleted order leaves the filtered grid replying "null".
            Assert.Equal("null", service.Admin("GetManageOrder", Json(new { searchName = "", SearchType = 0, SearchNameType = 0, objPage = Paging, userId = 1, filter = Filter("orderid", saved.ID) })));
        }

        [Fact]
        public void OrderFormListsPricesAddressesAndMethods()
        {
            // Pricing a line sent with quantity 0 must come back with quantity 1, the item number
            // given in the constructor and the same customer.
            Quote priced = ServiceHostFixture.Read<Quote>(service.Admin("GetPriceQuantityforProducts", Json(new { objProduct = new[] { new { ID = product, Quantity = 0 } }, objCus = new { ID = customer }, userID = 1 })));
            Assert.Equal(customer, priced.Customer.ID);
            Assert.Equal("J14-A-" + suffix, priced.Products.Single().ItemNo);
            Assert.Equal(1, priced.Products.Single().Quantity);
            Assert.Equal("1 Main", ServiceHostFixture.Read<Order>(service.Admin("GetOrderAddressbyCustomerId", Json(new { customerId = customer }))).Addresses.Single().AddressInfo);
            Assert.Contains(ServiceHostFixture.Read<PaymentType[]>(service.Admin("GetAllPaymentMethods", Json(new { userId = 1, filter = "" }))), p => p.Name == "Purchase Order");
            // Searching by other's full name with order id 0 must return exactly that product.
            Product[] found = ServiceHostFixture.Read<Product[]>(service.Admin("GetProductSearchForOrders", Json(new { typename = "", typeValue = "", searchText = "J14-B-" + suffix, orderid = 0, _userId = 1, filter = "", customerID = customer })));
            Assert.Equal(other, found.Single().ID);
        }
    }
}
