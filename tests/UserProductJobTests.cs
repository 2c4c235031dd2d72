/*
 * Exercises the storefront product calls against a shared service host. Each test writes its rows
 * straight into the core tables through StorefrontRows, adding a suffix from StorefrontRows.Suffix
 * to item numbers and names. It then sends JSON bodies through service.User and reads the replies
 * back with ServiceHostFixture.Read. The checks cover a product page with its attributes,
 * inventory and related products, a percentage price markup, cart quantities merging with removal
 * from the wish list, and wish lists grouped by name.
 */
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Storefront products (IUserProduct, and GetRelatedProductsbyProductId of IUserCategory): a product's page, cart and wish list.</summary>
    [Collection("Service")]
    public class UserProductJobTests
    {
        /// <summary>
        /// xUnit injects this fixture through the constructor, and every test class in the
        /// "Service" collection shares it.
        /// </summary>
        private readonly ServiceHostFixture service;

        public UserProductJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Inserts a product priced at 10 and returns the id that Insert reports. That base price
        /// of 10 underlies the price and cart totals asserted below.
        /// </summary>
        private static int Product(string itemNo)
        {
            return StorefrontRows.Insert("INSERT INTO core.product (CatalogItemNo, Description, DefaultPrice) VALUES ('" + itemNo + "', 'j18 product', 10)");
        }

        [Fact]
        public void AProductPageCarriesItsAttributesInventoryAndRelatedProducts()
        {
            string suffix = StorefrontRows.Suffix();
            int product = Product("j18p" + suffix), related = Product("j18r" + suffix);
            int attribute = StorefrontRows.Insert("INSERT INTO core.attribute (Name) VALUES ('j18a" + suffix + "')");
            StorefrontRows.Insert("INSERT INTO core.productattributesvalues (ProductID, AttributeID, String_Value) VALUES (" + product + ", " + attribute + ", 'Brass')");
            StorefrontRows.Insert("INSERT INTO core.productinventory (ProductID, Quantity, MaxQtyCart) VALUES (" + product + ", 40, 5)");
            StorefrontRows.Insert("INSERT INTO core.relatedproducts (ProductID, RelatedProductID) VALUES (" + product + ", " + related + ")");

            Product page = ServiceHostFixture.Read<Product>(service.User("GetAttributesbyProductId", "{\"productId\":" + product + ",\"shopperId\":0}"));
            Assert.Equal("j18p" + suffix, page.ItemNo);
            // Single throws if the attribute is missing or appears more than once, so this checks
            // the value and that exactly one such attribute came back.
            Assert.Equal("Brass", page.ProductAttributes.Single(a => a.Id == attribute).StringValue);
            Assert.Equal(40, page.ProductInventory.Quantity);
            Assert.Equal(5, page.ProductInventory.MaxQtyCart);

            Assert.Equal("j18r" + suffix, ServiceHostFixture.Read<Product[]>(service.User("GetRelatedProductsbyProductId", "{\"productId\":" + product + "}")).Single().ItemNo);
        }

        [Fact]
        public void APriceSettingMarksUpTheProductsOwnPrice()
        {
            int product = Product("j18m" + StorefrontRows.Suffix());
            int setting = StorefrontRows.Insert("INSERT INTO core.pricesetting (Value, IsPercentage) VALUES (15, 1)");
            StorefrontRows.Insert("INSERT INTO core.pricesettingproduct (PriceSettingID, ProductID) VALUES (" + setting + ", " + product + ")");
            // A percentage setting of 15 on the base price of 10 gives 10 + 10 × 0.15 = 11.5.
            Assert.Equal(11.5m, ServiceHostFixture.Read<Product>(service.User("GetAttributesbyProductId", "{\"productId\":" + product + ",\"shopperId\":-1}")).Price);
        }

        [Fact]
        public void TheCartAddsToALinesQuantityAndTakesAnItemOffTheWishList()
        {
            string suffix = StorefrontRows.Suffix();
            int product = Product("j18c" + suffix), wished = Product("j18w" + suffix);
            int shopper = StorefrontRows.Shopper("j18cart" + suffix, 0);
            // The JSON is left open after "Quantity": so each call can append its own quantity and
            // closing braces. ProductID is sent as a string.
            string add = "{\"objOrder\":{\"ShopperID\":" + shopper + ",\"ProductID\":\"" + product + "\",\"Price\":10,\"UomID\":1,\"Quantity\":";

            service.User("SaveAddProducttoCartbyShopperId", add + "2}}");
            // The first call adds 2 and this one adds 1, yet the reply holds a single line with
            // Total 30 = 3 × 10. This shows the quantity merged into the existing line rather than
            // opening a second one.
            Order line = ServiceHostFixture.Read<Order[]>(service.User("SaveAddProducttoCartbyShopperId", add + "1}}")).Single();
            Assert.Equal(product.ToString(), line.ProductID);
            Assert.Equal(30m, line.Total);

            WishList list = ServiceHostFixture.Read<WishList>(service.User("AddToShopperWishList",
                "{\"objWishList\":{\"Name\":\"j18list\",\"ProductID\":" + wished + ",\"ShopperID\":" + shopper + ",\"Price\":4,\"Qty\":1,\"UomID\":1}}"));
            Assert.True(list.ID > 0);
            Assert.Equal(wished, ServiceHostFixture.Read<Shopper>(service.User("GetWishListByShopperID", "{\"shopperID\":" + shopper + "}")).WishList.Products.Single().ID);

            // With FromWishList set, adding the wished product both puts it in the cart and takes
            // it off the wish list.
            Order[] cart = ServiceHostFixture.Read<Order[]>(service.User("SaveAddProducttoCartbyShopperId",
                "{\"objOrder\":{\"ShopperID\":" + shopper + ",\"ProductID\":\"" + wished + "\",\"Price\":4,\"UomID\":1,\"Quantity\":1,\"FromWishList\":true}}"));
            Assert.Equal(new[] { product.ToString(), wished.ToString() }, cart.Select(o => o.ProductID).ToArray());
            // SubTotal 34 is the first line's 30 plus 4 × 1 for the wished item.
            Assert.Equal(34m, cart[1].SubTotal);
            // The raw reply is the text "null" once the list's only product has moved to the cart.
            Assert.Equal("null", service.User("GetWishListByShopperID", "{\"shopperID\":" + shopper + "}"));
        }

        [Fact]
        public void AWishListOfTheSameNameTakesTheNextProduct()
        {
            string suffix = StorefrontRows.Suffix();
            int shopper = StorefrontRows.Shopper("j18wish" + suffix, 0);
            string wish = "{\"objWishList\":{\"Name\":\"j18 tools\",\"ShopperID\":" + shopper + ",\"Price\":4,\"Qty\":1,\"UomID\":1,\"ProductID\":";
            int first = ServiceHostFixture.Read<WishList>(service.User("AddToShopperWishList", wish + Product("j18x" + suffix) + "}}")).ID;
            // Two adds under the same name return the same list ID, and that list then holds both
            // products.
            Assert.Equal(first, ServiceHostFixture.Read<WishList>(service.User("AddToShopperWishList", wish + Product("j18y" + suffix) + "}}")).ID);
            Assert.Equal(2, ServiceHostFixture.Read<Shopper>(service.User("GetWishListByShopperID", "{\"shopperID\":" + shopper + "}")).WishList.Products.Length);
        }
    }
}
