/*
 * Exercises promotion rules through the admin service. Each test instance takes a random
 * twelve-hex-digit suffix for its rule names, coupons, customer emails and item numbers. The
 * constructor looks up the first customer group; every rule is saved for that group and every
 * customer joins it. SaveRule and SaveCondition pass anonymous objects through Json to form
 * request bodies, and Rules lists rules filtered by this instance's rule name so that Single finds
 * only the test's own rule. The coupon operations reply with a two-item tuple: the message is in
 * m_Item1 and the updated order in m_Item2.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RenreBex.BO;
using RenreBex.BO.Promotion;
using Xunit;
using static RenreBex.Tests.CustomerJobTests;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Promotions (IPromotion of AdminService, with 010 and the coupon operations of IOrder)
    /// through the host: catalog and shopping cart rules, their conditions, and a coupon applied to
    /// and removed from an order. Each test makes its own rule, customer and product.
    /// </summary>
    [Collection("Service")]
    public class PromotionJobTests
    {
        private readonly ServiceHostFixture service;
        /// <summary>
        /// A new suffix for each test instance keeps rule names, coupons, emails and item numbers
        /// distinct between tests.
        /// </summary>
        private readonly string suffix = Guid.NewGuid().ToString("N").Substring(0, 12);
        private readonly int group;

        public PromotionJobTests(ServiceHostFixture service)
        {
            this.service = service;
            // Takes the first group the service lists. Rules and customers both use it, so a test
            // customer's order falls within the rule's group.
            group = ServiceHostFixture.Read<Groups[]>(service.Admin("GetCustomerGroupDetails", Json(new { UserId = 1, Filter = "" }))).First().ID;
        }

        /// <summary>Saves a rule of the type (1 catalog, 2 shopping cart) for the customer group; returns its ID.</summary>
        private int SaveRule(int ruleTypeId, string coupon, int actionType, decimal amount, string buy = "0")
        {
            // Keeps only the ID of the saved rule. The coupon is empty for catalog rules, and buy
            // goes into DiscountQty with a default of "0". The date window runs from a day ago to
            // thirty days ahead in UTC, so the rule is current while the test runs.
            return ServiceHostFixture.Read<Information>(service.Admin("SaveAndUpdateSalesRulePromotions", Json(new
            {
                ruleTypeId,
                ruleInfo = new
                {
                    ID = 0, Name = "J14 rule " + suffix, Description = "d", IsActive = true, CouponCode = coupon, UsesPerCoupon = "10", UsesPerCustomer = "2",
                    From = DateTime.UtcNow.AddDays(-1), To = DateTime.UtcNow.AddDays(30), OtherCondition = "All", OtherConditionValue = true,
                    Action = new { ActionType = new { ID = actionType }, DiscountAmount = amount, MaximumQty = "0", DiscountQty = buy, StopRulesProcessing = false, FreeShip = false }
                },
                Groups = new[] { new { ID = group } },
                userId = 1
            }))).ID;
        }

        private Condition SaveCondition(int id, int ruleId, int field, int conditionType, string values)
        {
            // An id of 0 adds a condition and an existing id edits it. The field goes into
            // PromotionID and the condition type into ConditionType.ID, and the values are sent as
            // text.
            return ServiceHostFixture.Read<Condition>(service.Admin("SaveandupdatePromotionConditionbyID", Json(new
            {
                objCond = new { ID = id, PromotionID = field, AttributeID = 0, ConditionType = new { ID = conditionType }, Values = values },
                ruleId, userId = 1
            })));
        }

        private CustomGrid Rules(string operation, int ruleTypeId)
        {
            // Both list operations take this body. The filter on this instance's rule name keeps
            // other tests' rules out of the result.
            return ServiceHostFixture.Read<CustomGrid>(service.Admin(operation, Json(new { ruleTypeID = ruleTypeId, objPage = Paging, userId = 1, filter = Filter("ruleName", "J14 rule " + suffix) })));
        }

        [Fact]
        public void CatalogRuleIsSavedListedSwitchedOffAndDeleted()
        {
            // A catalog rule (type 1) with no coupon, action type 1 and amount 10.
            int rule = SaveRule(1, "", 1, 10);
            Assert.Equal(rule, Rules("GetManageCatalogPriceRules", 1).Promotions.Single().ID);
            Information read = ServiceHostFixture.Read<Information>(service.Admin("GetSalesRulesDetailsbyIDandRuleTypeId", Json(new { ruleId = rule, ruleTypeId = 1, userId = 1, filter = "" })));
            Assert.Equal(1, read.Action.ActionType.ID);
            Assert.Equal(group, read.Group.Single().ID);
            Assert.Contains(ServiceHostFixture.Read<RenreBex.BO.Promotion.ActionType[]>(service.Admin("GetAllActionType", Json(new { ruleTypeId = 1 }))), a => a.ID == 1);
            // The reply is not read; the listing afterwards shows the rule switched off.
            service.Admin("UpdateIsactiveStatusByIDandTypeID", Json(new { ruleId = rule, ruleTypeId = 1, isActive = false, userid = 1 }));
            Assert.False(Rules("GetManageCatalogPriceRules", 1).Promotions.Single().IsActive);
            service.Admin("DeleteRuleByIDandTypeID", Json(new { ruleId = rule, ruleTypeId = 1, userid = 1 }));
            // Once the rule is deleted, the filtered list comes back as the literal JSON null
            // rather than an empty grid.
            Assert.Equal("null", service.Admin("GetManageCatalogPriceRules", Json(new { ruleTypeID = 1, objPage = Paging, userId = 1, filter = Filter("ruleName", "J14 rule " + suffix) })));
        }

        [Fact]
        public void ConditionsAreSavedListedEditedAndDeleted()
        {
            int rule = SaveRule(2, "J14C" + suffix, 6, 5);
            // Finds the field by its name; its PromotionID is what conditions are saved against
            // and what the condition types are looked up by.
            Condition field = ServiceHostFixture.Read<Condition[]>(service.Admin("GetAllPromotionConditionField", Json(new { ruleTypeID = 2 }))).Single(f => f.Name == "Price in Cart");
            Assert.Contains(ServiceHostFixture.Read<ConditionType[]>(service.Admin("GetConditionByPromotionCondition", Json(new { promotionId = field.PromotionID, ruleTypeId = 2 }))), t => t.Code == ">=");
            // The first save creates the condition with value 10. Saving again with the returned
            // ID changes it to 20, so the grid must hold one condition with 20, not two.
            int id = SaveCondition(0, rule, field.PromotionID, 4, "10").ID;
            SaveCondition(id, rule, field.PromotionID, 4, "20");
            string grid = Json(new { ruleID = rule, ruleTypeID = 2, objPage = Paging, userId = 1, filter = "" });
            Assert.Equal("20", ServiceHostFixture.Read<CustomGrid>(service.Admin("GetPromotionConditionByRuleIDandTypeID", grid)).Condition.Single().Values);
            Assert.Equal(4, ServiceHostFixture.Read<Condition>(service.Admin("GetEditConditionByPromotionCondition", Json(new { ruleId = rule, ruleTypeId = 2, conditionId = id, userId = 1, Filter = "" }))).ConditionType.ID);
            Assert.Equal(rule, Rules("GetManageShoppingPriceRules", 2).Promotions.Single().ID);
            service.Admin("DeletePromotionConditonByRuleID", Json(new { ruleId = rule, ruleTypeId = 2, promotionId = id, userid = 1 }));
            // The same grid body returns the literal null once the rule's only condition is
            // deleted.
            Assert.Equal("null", service.Admin("GetPromotionConditionByRuleIDandTypeID", grid));
        }

        [Fact]
        public void CouponIsAppliedRefusedAndRemoved()
        {
            string coupon = "j14c" + suffix;
            int rule = SaveRule(2, coupon, 6, 5);
            // Adds one condition to the coupon rule: field 15, type 4, value 10.
            SaveCondition(0, rule, 15, 4, "10");
            int customer = SaveCustomer(service, "promo-" + suffix + "@j14.test", group).ID;
            int product = NewProduct("J14-P-" + suffix);
            Assert.Contains(ServiceHostFixture.Read<Product[]>(service.Admin("GetProductSearchForPromotions", Json(new { typename = "", typeValue = "", searchText = "J14-P-" + suffix, userId = 1, filter = "" }))), p => p.ID == product);
            // Applies the coupon to a freshly built order for the new customer and product.
            JObject applied = JObject.Parse(service.Admin("AddCoupon", Json(new { objOrder = OrderJobTests.Order(0, customer, product), couponcode = coupon, userId = 1 })));
            Assert.Equal("Coupon Applied", (string)applied["m_Item1"]);
            // Action type 6 with amount 5 gives the order's first product a discount of 5.
            Assert.Equal(5m, (decimal)applied["m_Item2"]["Products"][0]["Discount"]);
            // Sending back the order returned by the first apply, with the coupon already on it,
            // is refused with its own message.
            Assert.Equal("Coupon already applied", (string)JObject.Parse(service.Admin("AddCoupon", Json(new { objOrder = applied["m_Item2"], couponcode = coupon, userId = 1 })))["m_Item1"]);
            // Removing the coupon from that same returned order sets the discount back to 0.
            JObject removed = JObject.Parse(service.Admin("DeleteCoupon", Json(new { objOrder = applied["m_Item2"], couponcode = coupon, userId = 1 })));
            Assert.Equal("Coupon Removed", (string)removed["m_Item1"]);
            Assert.Equal(0m, (decimal)removed["m_Item2"]["Products"][0]["Discount"]);
            // Applying discounts to a new order without any coupon answers with a different
            // message.
            Assert.Equal("Discounts Applied", (string)JObject.Parse(service.Admin("ApplyDiscountForProducts", Json(new { objOrder = OrderJobTests.Order(0, customer, product), userID = 1 })))["m_Item1"]);
            // Id 0 adds a second condition with value 100 rather than editing the first. After
            // this the coupon is refused for the same kind of order.
            SaveCondition(0, rule, 15, 4, "100");
            Assert.Equal("Invalid Coupon Code", (string)JObject.Parse(service.Admin("AddCoupon", Json(new { objOrder = OrderJobTests.Order(0, customer, product), couponcode = coupon, userId = 1 })))["m_Item1"]);
        }

        [Fact]
        public void PostcodeCouponIsRefusedForAnOrderWithoutAZip()
        {
            string coupon = "j14z" + suffix;
            // Saves the coupon rule and adds one condition to it: field 17, type 7, with two
            // comma-separated values.
            SaveCondition(0, SaveRule(2, coupon, 6, 5), 17, 7, "78701,10001");
            int customer = SaveCustomer(service, "zip-" + suffix + "@j14.test", group).ID;
            // Converting the order to a JObject lets the shipping zip be cleared in place between
            // the two calls.
            JObject order = JObject.FromObject(OrderJobTests.Order(0, customer, NewProduct("J14-Z-" + suffix)));
            Assert.Equal("Coupon Applied", (string)JObject.Parse(service.Admin("AddCoupon", Json(new { objOrder = order, couponcode = coupon, userId = 1 })))["m_Item1"]);
            // Only the zip changes between the calls. The refusal that follows shows that an empty
            // zip fails the condition.
            order["ShippingAddress"]["ZipCode"] = "";
            Assert.Equal("Invalid Coupon Code", (string)JObject.Parse(service.Admin("AddCoupon", Json(new { objOrder = order, couponcode = coupon, userId = 1 })))["m_Item1"]);
        }

        [Fact]
        public void BuyOneGetOneCouponFreesOneUnitOfTwo()
        {
            string coupon = "j14x" + suffix;
            // Action type 8 with amount 1 and a buy quantity of "1" in DiscountQty.
            SaveRule(2, coupon, 8, 1, "1");
            int customer = SaveCustomer(service, "bogo-" + suffix + "@j14.test", group).ID;
            JObject applied = JObject.Parse(service.Admin("AddCoupon", Json(new { objOrder = OrderJobTests.Order(0, customer, NewProduct("J14-X-" + suffix)), couponcode = coupon, userId = 1 })));
            Assert.Equal("Coupon Applied", (string)applied["m_Item1"]);
            // The expected discount of 12.5 depends on the order that OrderJobTests.Order builds.
            Assert.Equal(12.5m, (decimal)applied["m_Item2"]["Products"][0]["Discount"]);
        }
    }
}
