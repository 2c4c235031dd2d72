/*
 * Drives the product operations of AdminService end to end through the shared service fixture,
 * posting hand-built JSON and reading replies as data contracts. Call strips a wrapped reply down
 * to its value so that Read can parse it, and every name a test saves carries a random suffix, so
 * reruns against the same database do not collide with earlier rows. The tests expect a save with
 * an empty or taken name to answer -1, and a lookup of a removed row to answer the literal text
 * null.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Products (IProduct of AdminService): products with their attribute values, product types,
    /// classes, groups, shipping rates and the allowed and restricted items of a customer.
    /// </summary>
    [Collection("Service")]
    public class ProductJobTests
    {
        private readonly ServiceHostFixture service;
        /// <summary>
        /// Eight hex characters of a new Guid. xUnit builds a fresh instance for each test, so each
        /// test gets its own suffix.
        /// </summary>
        private readonly string suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// A first page of ten rows with no sort column, shared by the grid requests below.
        /// </summary>
        private const string Page = "{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"\",\"Direction\":true}";

        public ProductJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>Posts to the operation and returns its result: the member of a wrapped reply, else the reply.</summary>
        private string Call(string operation, string json)
        {
            string reply = service.Admin(operation, json);
            int colon = reply.IndexOf(':');
            // Treated as wrapped only when the reply starts with {", has a colon, and the member
            // name before that colon ends in Result". The value is cut from after the colon up to
            // the last character. For example, {"SaveProductResult":5} has length 23 and its colon
            // at 20, so Substring(21, 1) gives 5. Anything else, such as null or a bare object, is
            // returned unchanged.
            return reply.StartsWith("{\"") && colon > 0 && reply.Substring(0, colon).EndsWith("Result\"") ? reply.Substring(colon + 1, reply.Length - colon - 2) : reply;
        }

        private int SaveProduct(string itemNo)
        {
            // The new product's ID, which the tests expect to be -1 when the item number is
            // refused.
            return ServiceHostFixture.Read<Product>(Call("SaveProduct", "{\"objProduct\":{\"ItemNo\":\"" + itemNo + "\",\"TypeID\":1,\"CreatedByID\":1}}")).ID;
        }

        [Fact]
        public void AProductIsSavedGivenAnAttributeValueFoundReplacedAndDeleted()
        {
            int id = SaveProduct("j11P-" + suffix);
            Assert.True(id > 0);
            // A new text attribute is created directly, not through Call, so that the product has
            // an attribute to hold a value. The suffix keeps the attribute's name unused.
            int attribute = ServiceHostFixture.Read<ProductAttribute>(service.Admin("UpdateAttributeDetails", "{\"objpro\":{\"Id\":0,\"Name\":\"j11Finish-" + suffix
                + "\",\"DisplayName\":\"Finish\",\"AttributeTypeID\":1,\"DataType\":\"Text\",\"IsActive\":true},\"HtmlExpression\":\"\",\"userId\":1,\"IsDefaultChecked\":false,\"UpdRegExAttrId\":\"\"}")).Id;
            Assert.Equal("j11P-" + suffix, ServiceHostFixture.Read<Product>(Call("GetProductByID", "{\"id\":" + id + ",\"userId\":1}")).ItemNo);

            // The reply of SaveProductAttribute is a JSON string, so it is read with Read<string>
            // before it is compared with 1.
            Assert.Equal("1", ServiceHostFixture.Read<string>(Call("SaveProductAttribute", "{\"ProductId\":" + id
                + ",\"Type\":\"String\",\"IsMultiLine\":false,\"AttributeId\":" + attribute + ",\"AttributeValue\":\"Brass knob\",\"userID\":1}")));
            CustomGrid attributes = ServiceHostFixture.Read<CustomGrid>(Call("GetProductAttributesByProductId", "{\"productId\":" + id + ",\"objPageSort\":" + Page + ",\"shopperId\":1,\"filter\":\"\"}"));
            Assert.Equal("Brass knob", attributes.ProductAttributes.Single(a => a.Id == attribute).StringValue);

            // Per attribute of the comma list, the count of matches found, then a comma.
            CustomGrid found = ServiceHostFixture.Read<CustomGrid>(Call("GetFindReplaceProductAttributeValues", "{\"productId\":\"" + id
                + "\",\"attributeid\":\"" + attribute + "\",\"findText\":\"Brass\",\"replaceText\":\"Steel\",\"selectedoptions\":\"false\",\"selectmatchcase\":\"false\",\"isFind\":1,\"isReplace\":1,\"userId\":1}"));
            Assert.Equal("1,", found.TotalFindStringCount);
            // With isReplace 1 and match case off, the find above also wrote Steel over Brass,
            // turning "Brass knob" into "Steel knob".
            Assert.Equal("Steel knob", ServiceHostFixture.Read<Product>(Call("GetProdAttributeByProdAndAttrID", "{\"productid\":" + id + ",\"attributeid\":" + attribute + "}")).ProductAttribute.StringValue);

            // DeleteProduct answers with a product whose ResultID is the id it removed.
            Assert.Equal(id, ServiceHostFixture.Read<Product>(Call("DeleteProduct", "{\"productID\":" + id + ",\"userId\":1}")).ResultID);
            // The reply null does not start with {", so Call passes it back as raw text.
            Assert.Equal("null", Call("GetProductByID", "{\"id\":" + id + ",\"userId\":1}"));
        }

        [Fact]
        public void AnEmptyOrTakenItemNumberIsRefused()
        {
            // Only the first save under this number is expected to succeed. Its ID is not checked,
            // because the second save is the one under test.
            SaveProduct("j11T-" + suffix);
            Assert.Equal(-1, SaveProduct("j11T-" + suffix));
            Assert.Equal(-1, SaveProduct(""));
        }

        private int SaveType(string name)
        {
            return ServiceHostFixture.Read<ProductType>(Call("SaveProductTypeInfomation", "{\"objPtype\":{\"ID\":0,\"Name\":\"" + name + "\",\"IsActive\":true},\"userId\":1}")).ID;
        }

        private CustomGrid TypeGrid(string name, bool includeInActive, int perPage)
        {
            // The filter is a JSON object sent inside the string member filter. Each quote is
            // therefore escaped twice: \\\" in C# becomes \" in the request text, which the
            // service reads as a quote. The test expects this one name to match both saved types,
            // a and b.
            string filter = "{\\\"Filter\\\":{\\\"IncludeInActive\\\":" + (includeInActive ? "true" : "false") + ",\\\"Columns\\\":[{\\\"ID\\\":\\\"ProductTypeName\\\",\\\"Value\\\":[\\\"" + name + "\\\"]}]}}";
            // Rows are sorted by ProductTypeName in ascending order, with perPage rows on the
            // first page.
            return ServiceHostFixture.Read<CustomGrid>(Call("GetAllProductType", "{\"objpage\":{\"Index\":0,\"RecordPerPage\":" + perPage + ",\"OrderBy\":\"ProductTypeName\",\"Direction\":true},\"userId\":1,\"filter\":\"" + filter + "\"}"));
        }

        [Fact]
        public void TheProductTypeGridPagesFiltersAndHidesInactiveTypes()
        {
            string name = "j11Type-" + suffix;
            int first = SaveType(name + "a");
            SaveType(name + "b");
            Assert.Equal(-1, SaveType(name + "a"));
            Assert.Equal(-1, SaveType(""));

            // With one row per page, the total is still 2 while the page holds only the a type,
            // which sorts first.
            CustomGrid page = TypeGrid(name, true, 1);
            Assert.Equal(2, page.TotalRecordCount);
            Assert.Equal(new[] { name + "a" }, page.ProductType.Select(t => t.Name));

            // The reply is parsed only to show that a product type came back. The call turns the a
            // type inactive.
            ServiceHostFixture.Read<ProductType>(Call("IsActiveStatusProductType", "{\"productTypeID\":" + first + ",\"userId\":1,\"isActive\":false}"));
            Assert.Equal(new[] { name + "b" }, TypeGrid(name, false, 10).ProductType.Select(t => t.Name));
            // The inactive type still counts when inactive types are included.
            Assert.Equal(2, TypeGrid(name, true, 10).TotalRecordCount);
        }

        [Fact]
        public void AProductClassTakesProductsThatCanBeTakenOut()
        {
            int product = SaveProduct("j11C-" + suffix);
            int id = ServiceHostFixture.Read<ProductClass>(Call("SaveAndUpdateProductClass", "{\"objproclass\":{\"ID\":0,\"Name\":\"j11Class-" + suffix + "\",\"IsActive\":true},\"userId\":1}")).ID;
            // A second class with the same name is refused with -1.
            Assert.Equal(-1, ServiceHostFixture.Read<ProductClass>(Call("SaveAndUpdateProductClass", "{\"objproclass\":{\"ID\":0,\"Name\":\"j11Class-" + suffix + "\",\"IsActive\":true},\"userId\":1}")).ID);

            Call("AddProductsToProductClass", "{\"objpro\":{\"Products\":[{\"ID\":" + product + "}]},\"ProductClassID\":" + id + ",\"userId\":1}");
            // The same request is sent before and after the product is taken out, so both reads
            // look at the same class and page.
            string members = "{\"productClassID\":" + id + ",\"objPageSort\":" + Page + ",\"userId\":1,\"filter\":\"\"}";
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(Call("GetAllAssociatedProductClassAndProduct", members));
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal(product, grid.Products.Single().ID);

            Call("DeleteAssociatedProductClassAndProduct", "{\"ProductClassID\":" + id + ",\"ProductID\":" + product + "}");
            // Once the class has no products left, the grid operation answers null rather than an
            // empty grid.
            Assert.Equal("null", Call("GetAllAssociatedProductClassAndProduct", members));
        }

        [Fact]
        public void AProductGroupIsSavedWithItsProducts()
        {
            int product = SaveProduct("j11G-" + suffix);
            // Id 0 asks for a new group. The same request is posted twice, so the second post
            // meets a taken name.
            string save = "{\"objGroup\":{\"Name\":\"j11Group-" + suffix + "\",\"IsActive\":true,\"ModifiedBy\":1},\"ProductIds\":[{\"ID\":" + product + "}],\"Id\":0}";
            int id = ServiceHostFixture.Read<Groups>(Call("SaveAndUpdateProductGroup", save)).ID;
            Assert.True(id > 0);
            Assert.Equal(-1, ServiceHostFixture.Read<Groups>(Call("SaveAndUpdateProductGroup", save)).ID);

            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(Call("GetProductsAssociateGroup", "{\"groupId\":" + id + ",\"objpage\":" + Page + ",\"userId\":1,\"fliter\":\"\"}"));
            Assert.Equal(1, grid.TotalRecordCount);
            Assert.Equal(product, grid.Products.Single().ID);
        }

        [Fact]
        public void AShippingRateIsListedWithItsStates()
        {
            int product = SaveProduct("j11S-" + suffix);
            // One rate of 4.5 is saved for the product with two states. The grid below is expected
            // to list one shipping rate row for each state.
            Call("SaveProductShippingRate", "{\"objProduct\":{\"ID\":" + product
                + ",\"ShippingRate\":{\"ID\":0,\"PriceType\":1,\"Rate\":4.5,\"Country\":{\"ID\":234},\"States\":[{\"ID\":1},{\"ID\":2}]}}}");
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(Call("GetProductShippingRateByProductID", "{\"productID\":" + product
                + ",\"userId\":1,\"filter\":\"\",\"objPageSort\":" + Page + "}"));
            // State names are sorted before the comparison, so the order the server returns them
            // in does not matter.
            Assert.Equal(new[] { "California", "New York" }, grid.ShippingRate.Select(r => r.State.Name).OrderBy(n => n));
        }

        [Fact]
        public void ACustomersAllowedAndRestrictedItemsAreSavedListedAndDeleted()
        {
            int product = SaveProduct("j11R-" + suffix);
            // Next(99999) gives 0 to 99998, so the customer id falls between 900000 and 999998.
            // This makes it unlikely to hold rules from another run.
            int customer = 900000 + new Random().Next(99999);
            // The customer is passed with group and company 0. The same fragment is shared by the
            // list and the delete, so both address the same customer.
            string owner = "\"customerid\":" + customer + ",\"custGrpId\":0,\"companyId\":0";
            // The unwrapped reply text itself must be 1; it is not read as JSON here.
            Assert.Equal("1", Call("AddAllowedAndRestrictedRules", "{\"objProductRules\":{\"IsAllowed\":true,\"Products\":[{\"ID\":" + product
                + "}],\"Customers\":[{\"ID\":" + customer + "}]},\"userId\":1}"));
            string list = "{\"typeID\":1,\"objpage\":" + Page + ",\"userId\":1," + owner + ",\"fliter\":\"\"}";
            CustomGrid grid = ServiceHostFixture.Read<CustomGrid>(Call("GetAllowedAndRestrictedItems", list));
            Assert.Equal(1, grid.TotalRecordCount);
            // The product is allowed because the rule was saved with IsAllowed true.
            Assert.True(grid.Products.Single(p => p.ID == product).IsAllowed);

            Call("DeleteAllRestrictedItems", "{\"typeId\":1,\"Resid\":0," + owner + "}");
            // Deleting all items of type 1 for the customer leaves nothing to list, so the reply
            // is null.
            Assert.Equal("null", Call("GetAllowedAndRestrictedItems", list));
        }

        [Fact]
        public void ACustomersAllowedOrRestrictedChoiceIsSavedPerType()
        {
            // A new random customer keeps this test's choice apart from other runs.
            string owner = "\"userId\":1,\"customerid\":" + (900000 + new Random().Next(99999)) + ",\"custGrpId\":0,\"companyId\":0";
            Assert.Equal("1", ServiceHostFixture.Read<string>(Call("AllowedRestrictedbtmCheck", "{\"typeId\":1,\"IsAllowed\":1,\"IsRestricted\":0," + owner + "}")));
            // For the same customer and type, choosing allowed answers 1 and choosing restricted
            // answers 2.
            Assert.Equal("2", ServiceHostFixture.Read<string>(Call("AllowedRestrictedbtmCheck", "{\"typeId\":1,\"IsAllowed\":0,\"IsRestricted\":1," + owner + "}")));
        }
    }
}
