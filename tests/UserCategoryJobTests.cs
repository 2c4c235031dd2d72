/*
 * Writes storefront rows straight into MariaDB and checks the user service's category calls
 * against them. StorefrontRows inserts companies, shoppers and other rows with raw SQL and returns
 * the new IDs; the settings and search tests use it too. The category tests add subcategories
 * under the category that RalviCategoryFixture seeds. They check paging and prices of its
 * products, which subcategories are listed, and that a company restriction hides a category from
 * that company's shoppers only.
 */
using System;
using System.Data;
using System.Linq;
using RenreBex.BO;
using RenreBex.DL;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Rows of the storefront jobs' tests, written straight to MariaDB.</summary>
    public static class StorefrontRows
    {
        /// <summary>Runs the SQL text; the id it inserted last.</summary>
        public static int Insert(string sql)
        {
            // LAST_INSERT_ID is kept per connection, so it is sent in the same batch on the same
            // DBManager to return this insert's ID. The answer is read from the first row and
            // column of the first table.
            using (DBManager manager = new DBManager())
                return Convert.ToInt32(manager.ExecuteQuery(sql + "; SELECT LAST_INSERT_ID()", CommandType.Text).Tables[0].Rows[0][0]);
        }

        /// <summary>A shopper (core.users) of the company, named and mailed with the suffix.</summary>
        public static int Shopper(string name, int companyID, string password = null)
        {
            return Insert("INSERT INTO core.users (Name, FirstName, LastName, EmailID, Password, CompanyID) VALUES ('" + name + "', 'Sam', '" + name
                + "', '" + name + "@x.local', " + (password == null ? "NULL" : "'" + password + "'") + ", " + (companyID == 0 ? "NULL" : companyID.ToString()) + ")");
        }

        /// <summary>
        /// Returns the first eight hex digits of a new Guid, used to keep names, emails and item
        /// numbers unique across runs.
        /// </summary>
        public static string Suffix()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }

    /// <summary>
    /// Job Storefront categories (IUserCategory of UserService), over the category, products and ERP prices that
    /// RalviCategoryFixture seeds (stubs/Mops answers the prices), with subcategories of the test's own.
    /// </summary>
    [Collection("Service")]
    public class UserCategoryJobTests : IClassFixture<RalviCategoryFixture>
    {
        private readonly ServiceHostFixture service;

        public UserCategoryJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Adds a level 2 category under the fixture's category, using the name as its code as
        /// well. isActive is written as given, 1 or 0.
        /// </summary>
        private static int Child(string name, int isActive)
        {
            return StorefrontRows.Insert("INSERT INTO core.category (Name, CategoryCode, ParentCategoryID, CategoryLevel, IsActive) VALUES ('"
                + name + "', '" + name + "', " + RalviCategoryFixture.CategoryId + ", 2, " + isActive + ")");
        }

        [Fact]
        public void CategoryProductsArePagedWithTheCountAndTheErpPriceWithItsMarkup()
        {
            CategoriesAndProducts page = ServiceHostFixture.Read<CategoriesAndProducts>(service.User("GetCategoryProducts",
                "{\"categoryId\":" + RalviCategoryFixture.CategoryId + ",\"shopperId\":0,\"objSort\":{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"CatalogItemNo\",\"Direction\":true}}"));
            // TotalProductCount counts the whole category, not just the page, so it stays at 2 in
            // both requests.
            Assert.Equal(2, page.TotalProductCount);
            Assert.Equal(new[] { 9201, 9202 }, page.Products.Select(p => p.ID).ToArray());
            Assert.Equal(23m, page.Products[0].Price);
            // The first product's attribute values come back in this order: "Brass", then "3 in".
            Assert.Equal(new[] { "Brass", "3 in" }, page.Products[0].ProductAttributes.Select(a => a.StringValue).ToArray());

            // The order is reversed and the page holds one row; Index 1 asks for the second row,
            // which is a single product.
            page = ServiceHostFixture.Read<CategoriesAndProducts>(service.User("GetCategoryProducts",
                "{\"categoryId\":" + RalviCategoryFixture.CategoryId + ",\"shopperId\":0,\"objSort\":{\"Index\":1,\"RecordPerPage\":1,\"OrderBy\":\"CatalogItemNo\",\"Direction\":false}}"));
            Assert.Equal(2, page.TotalProductCount);
            Assert.Equal("RV-HINGE", Assert.Single(page.Products).ItemNo);
        }

        [Fact]
        public void TheActiveSubcategoriesAreListedWithTheCategorysProducts()
        {
            string suffix = StorefrontRows.Suffix();
            // Two subcategories are added, one active and one inactive, so the listings below can
            // show the first and leave out the second.
            int child = Child("j18sub" + suffix, 1), hidden = Child("j18off" + suffix, 0);

            Assert.Contains(ServiceHostFixture.Read<Category[]>(service.User("GetCategoryHierarchy", "{\"shopperId\":0}")), c => c.ID == child);
            Category[] children = ServiceHostFixture.Read<Category[]>(service.User("GetCategoryByParentId", "{\"ParentId\":" + RalviCategoryFixture.CategoryId + "}"));
            Assert.Equal(RalviCategoryFixture.CategoryId, children.Single(c => c.ID == child).ParentCategoryId);
            // The inactive subcategory is left out of the parent's children.
            Assert.DoesNotContain(children, c => c.ID == hidden);

            CategoriesAndProducts sub = ServiceHostFixture.Read<CategoriesAndProducts>(service.User("GetSubCategoryProducts",
                "{\"categoryId\":" + RalviCategoryFixture.CategoryId + ",\"shopperId\":0}"));
            Assert.Contains(sub.Category, c => c.ID == child);
            // One product per row of the category's page, i.e. per product and attribute value.
            Assert.Equal(new[] { 9201, 9202 }, sub.Products.Select(p => p.ID).Distinct().ToArray());

            // With listId 2 the reply carries the category's products, checked here. With listId 1
            // it carries the subcategories, checked below.
            CategoriesAndProducts list = ServiceHostFixture.Read<CategoriesAndProducts>(service.User("GetCategoryListAndProductListbyId",
                "{\"categoryId\":" + RalviCategoryFixture.CategoryId + ",\"listId\":2}"));
            Assert.Equal(new[] { 9201, 9202 }, list.Products.Select(p => p.ID).ToArray());
            list = ServiceHostFixture.Read<CategoriesAndProducts>(service.User("GetCategoryListAndProductListbyId",
                "{\"categoryId\":" + RalviCategoryFixture.CategoryId + ",\"listId\":1}"));
            Assert.Contains(list.Category, c => c.ID == child);
            // B2BGetAllCategory also lists the new active subcategory.
            Assert.Contains(ServiceHostFixture.Read<Category[]>(service.User("B2BGetAllCategory", "{}")), c => c.ID == child);
        }

        [Fact]
        public void TheB2BHierarchyHidesACategoryRestrictedForTheShoppersCompany()
        {
            string suffix = StorefrontRows.Suffix();
            int child = Child("j18b2b" + suffix, 1);
            // A new company gets a shopper of its own, and a restriction row ties that company to
            // the new subcategory.
            int company = StorefrontRows.Insert("INSERT INTO core.companies (Name) VALUES ('j18co" + suffix + "')");
            int shopper = StorefrontRows.Shopper("j18b2b" + suffix, company);
            StorefrontRows.Insert("INSERT INTO core.restrictedproductsandcategories (CompanyID, CategoryID) VALUES (" + company + ", " + child + ")");

            Category[] restricted = ServiceHostFixture.Read<Category[]>(service.User("B2BGetCategoryHierarchy", "{\"shopperId\":" + shopper + "}"));
            Assert.Contains(restricted, c => c.ID == RalviCategoryFixture.CategoryId);
            // For this shopper the restricted subcategory is hidden, while its parent stays
            // listed.
            Assert.DoesNotContain(restricted, c => c.ID == child);
            // shopperId 0 belongs to no company, so no restriction applies and the subcategory is
            // listed.
            Assert.Contains(ServiceHostFixture.Read<Category[]>(service.User("B2BGetCategoryHierarchy", "{\"shopperId\":0}")), c => c.ID == child);
        }
    }
}
