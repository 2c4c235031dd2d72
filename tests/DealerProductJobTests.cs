/*
 * Integration tests that drive the dealer-product operations of the admin service through the
 * shared ServiceHostFixture. Each test works on rows it creates under a fresh Guid suffix or name,
 * so runs do not collide in the shared database. Each test follows one record through its life: it
 * creates the record, reads it back through search or list calls, changes it, then deletes it and
 * checks that the list is empty or the record is flagged deleted. Helpers from
 * DealerCustomerJobTests and DealerOrderJobTests create customers and products and unwrap replies;
 * ReadWrapped receives the operation name along with the reply text.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;
using Condition = RenreBex.BO.Promotion.Condition;
using Website = RenreBex.BO.DealerPortal.Website;

namespace RenreBex.Tests
{
    /// <summary>
    /// Dealer products (IDealerProduct) through AdminService: allowed and restricted items, catalog
    /// price rules with their conditions, and assemblies, on rows of the test's own.
    /// </summary>
    [Collection("Service")]
    public class DealerProductJobTests
    {
        private readonly ServiceHostFixture service;

        public DealerProductJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Serializes the anonymous request objects with the same helper the customer tests use, so
        /// both files build request bodies the same way.
        /// </summary>
        private static string Json(object value)
        {
            return DealerCustomerJobTests.Json(value);
        }

        [Fact]
        public void CustomerGetsAnAllowedItemThatIsListedAndDeleted()
        {
            // The Guid suffix makes the item number unique, so the restricted-product search for
            // "DR-" + suffix finds exactly this product.
            string suffix = Guid.NewGuid().ToString("N");
            string email;
            int customerId = DealerCustomerJobTests.NewCustomer(service, suffix, out email);
            int productId = DealerOrderJobTests.NewProduct("DR-" + suffix);

            // Searching by the new customer's own email is expected to return that customer alone,
            // which Single checks.
            CustomGrid customers = DealerCustomerJobTests.ReadWrapped<CustomGrid>(service.Admin("SearchDealerRestrictedandAllowdCustomerandCompany", Json(new { websiteId = 1, searchName = email, typeid = 1, _userId = 1, filter = "" })), "SearchDealerRestrictedandAllowdCustomerandCompany");
            Assert.Equal(customerId, customers.Customer.Single().ID);
            Product found = ServiceHostFixture.Read<Product[]>(service.Admin("GetDealerProductSearchForRestricted", Json(new { websiteId = 1, typename = "Catalog ItemNo", typeValue = "", searchText = "DR-" + suffix, _userId = 1, customerid = customerId, custGrpId = 0, companyId = 0, filter = "" }))).Single();
            Assert.Equal(productId, found.ID);

            // The add call's raw reply text is expected to be "1". IsAllowed true links this
            // product to this customer as an allowed item for website 1.
            Assert.Equal("1", service.Admin("AddDealerAllowedAndRestrictedRules", Json(new { objProductRules = new { IsAllowed = true, Products = new[] { new { ID = productId } }, Customers = new[] { new { ID = customerId } } }, userId = 1, WebsiteId = 1 })));
            // The same list request is sent before and after the delete, so the second read
            // repeats the identical query. The key fliter is sent as written.
            string list = Json(new { websiteId = 1, typeID = 1, objpage = new { Index = 0, RecordPerPage = 10 }, userId = 1, customerid = customerId, custGrpId = 0, companyId = 0, fliter = "" });
            CustomGrid items = DealerCustomerJobTests.ReadWrapped<CustomGrid>(service.Admin("GetAllowedAndRestrictedDealerItems", list), "GetAllowedAndRestrictedDealerItems");
            Assert.Equal(1, items.TotalRecordCount);
            Assert.True(items.Website.Single().Product.IsAllowed);
            // With IsAllowed 1 and IsRestricted 0, the check is expected to answer "1" now that an
            // allowed rule exists for the customer.
            Assert.Equal("1", ServiceHostFixture.Read<string>(service.Admin("AllowedDealerRestrictedbtmCheck", Json(new { Websiteid = 1, typeId = 1, IsAllowed = 1, IsRestricted = 0, userId = 1, customerid = customerId, custGrpId = 0, companyId = 0 }))));

            service.Admin("DeleteDealerAllRestrictedItems", Json(new { typeId = 1, Resid = productId, customerid = customerId, custGrpId = 0, companyId = 0, WebsiteId = 1 }));
            // After the customer's rule for this product is deleted, the list reply unwraps to
            // null rather than to an empty grid.
            Assert.Null(DealerCustomerJobTests.ReadWrapped<CustomGrid>(service.Admin("GetAllowedAndRestrictedDealerItems", list), "GetAllowedAndRestrictedDealerItems"));
        }

        [Fact]
        public void CatalogPriceRuleWithAConditionIsListedSwitchedOffAndDeleted()
        {
            // A Guid-based rule name lets the name filter below match this rule alone.
            string name = "PR-" + Guid.NewGuid().ToString("N");
            object save = new { ruleTypeId = 1, userId = 1, Groups = new[] { new { ID = 1 } },
                ruleInfo = new { ID = 1, Promotion = new { ID = 0, Name = name, Description = "d", IsActive = true, From = "/Date(1797204000000)/", To = "/Date(1897204000000)/", Action = new { ActionType = new { ID = 1 }, DiscountAmount = 10 } } } };
            // Promotion ID 0 asks for a new rule; the reply carries the new rule's id in
            // Promotion.ID and resultId 1 on success.
            Website saved = ServiceHostFixture.Read<Website>(service.Admin("SaveAndUpdatedealerSalesRulePromotions", Json(save)));
            int ruleId = saved.Promotion.ID;
            Assert.Equal(1, saved.resultId);
            // Saving the very same payload a second time is expected to be refused with resultId
            // -1.
            Assert.Equal(-1, ServiceHostFixture.Read<Website>(service.Admin("SaveAndUpdatedealerSalesRulePromotions", Json(save))).resultId);

            CustomGrid rules = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetManageDealerCatalogPriceRules", Json(new { websiteId = 1, ruleTypeID = 1, objPage = new { Index = 0, RecordPerPage = 10 }, userId = 1, filter = DealerCustomerJobTests.NameFilter("ruleName", name) })));
            Assert.Equal(1, rules.TotalRecordCount);
            Assert.Equal(10m, rules.Website.Single().Promotion.Action.DiscountAmount);
            // The rule was saved with customer group ID 1, and the details call is expected to
            // report that group by the name General.
            Assert.Equal("General", ServiceHostFixture.Read<Website>(service.Admin("GetDealerSalesRulesDetailsbyIDandRuleTypeId", Json(new { websiteId = 1, ruleId = ruleId, ruleTypeId = 1, userId = 1, filter = "" }))).CustomerGroup.Name);

            // The condition fields offered for rule type 1 must include itemno before a condition
            // is saved against the rule.
            Assert.Contains(ServiceHostFixture.Read<Condition[]>(service.Admin("GetAllDealerPromotionConditionField", Json(new { ruleTypeID = 1 }))), f => f.Code == "itemno");
            // The condition is sent with ID 0, AttributeID 0 and the value DP-1 for the new rule;
            // the reply is expected to carry Code itemno.
            Condition condition = ServiceHostFixture.Read<Condition>(service.Admin("SaveandupdateDealerPromotionConditionbyID", Json(new { websiteid = 1, objCond = new { ID = 0, PromotionID = 2, AttributeID = 0, ConditionType = new { ID = 1 }, Values = "DP-1" }, ruleId = ruleId, userId = 1 })));
            Assert.Equal("itemno", condition.Code);
            // The rule's condition list is expected to hold only this condition, which the
            // single-item edit read below confirms by its id.
            CustomGrid conditions = ServiceHostFixture.Read<CustomGrid>(service.Admin("GetDealerPromotionConditionByRuleIDandTypeID", Json(new { websiteid = 1, ruleID = ruleId, ruleTypeID = 1, objPage = new { Index = 0, RecordPerPage = 10 }, userId = 1, filter = "" })));
            Assert.Equal("DP-1", conditions.Website.Single().Condition.Values);
            Assert.Equal("DP-1", ServiceHostFixture.Read<Condition>(service.Admin("GetEditConditionByDealerPromotionCondition", Json(new { WebsiteId = 1, ruleId = ruleId, ruleTypeId = 1, conditionId = condition.ID, userId = 1, Filter = "" }))).Values);

            // Switching the rule off is expected to echo the rule id back as a string.
            Assert.Equal(ruleId.ToString(), ServiceHostFixture.Read<string>(service.Admin("UpdateIsactiveStatusByDealerRuleIDandTypeID", Json(new { WebsiteId = 1, ruleId = ruleId, ruleTypeId = 1, isActive = false, userid = 1 }))));
            // Deleting is expected to return the rule with Promotion.IsDeleted set, rather than an
            // empty reply.
            Assert.True(ServiceHostFixture.Read<Website>(service.Admin("DeleteDealerRuleByIDandTypeID", Json(new { WebsiteId = 1, ruleId = ruleId, ruleTypeId = 1, userid = 1 }))).Promotion.IsDeleted);
        }

        [Fact]
        public void AssemblyOfAnItemIsSavedReadAndDeleted()
        {
            string suffix = Guid.NewGuid().ToString("N");
            int productId = DealerOrderJobTests.NewProduct("DA-" + suffix);
            // The assembly holds two units of the new product at price 5; Categories is sent as an
            // empty array.
            object assembly = new { ID = 0, Name = "AS-" + suffix, ItemNo = "AS-" + suffix, Description = "d", IsActive = true, Price = 5, AssemblyItems = new[] { new { ID = productId, Quantity = 2 } }, Categories = new object[0] };
            Website saved = DealerCustomerJobTests.ReadWrapped<Website>(service.Admin("SaveDealerAssembliesandItems", Json(new { objwebsite = new { ID = 1, Assembly = assembly }, userID = 1 })), "SaveDealerAssembliesandItems");
            // The id assigned on save is the one the details and delete calls address.
            int id = saved.Assembly.ID;

            Assemblies details = DealerCustomerJobTests.ReadWrapped<Assemblies>(service.Admin("DealerAssembliesandItemsDetilsById", Json(new { id = id, websiteId = 1, userId = 1 })), "DealerAssembliesandItemsDetilsById");
            Assert.Equal(productId, details.AssemblyItems.Single().ID);
            // The quantity saved with the item must come back unchanged, not only the item's id.
            Assert.Equal(2, details.AssemblyItems.Single().Quantity);
            // Delete replies with a text message, which the test matches exactly.
            Assert.Equal("Assembly deleted", DealerCustomerJobTests.ReadWrapped<string>(service.Admin("DeleteDealerAssemblies", Json(new { objwebsite = new { ID = 1, Assembly = new { ID = id } }, userId = 1 })), "DeleteDealerAssemblies"));
        }
    }
}
