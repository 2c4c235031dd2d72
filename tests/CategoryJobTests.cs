/*
 * Drives the category operations of the admin service: placing, copying, moving and deleting
 * categories, name rules, the paged grid, and product and attribute links. Each test instance has
 * a unique name and a random hierarchy id, and every category it saves is tied to that id, so
 * listing the top level sees only this test's rows. Calls build on each other's ids and must run
 * in the order written.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Categories (ICategory of AdminService) through the host: categories placed in a
    /// hierarchy of their own (hierarchies are referenced by id only), their products and their
    /// category attribute values. Each test makes its own rows with a unique name.
    /// </summary>
    [Collection("Service")]
    public class CategoryJobTests
    {
        private readonly ServiceHostFixture service;
        /// <summary>
        /// Built from a full 32-digit GUID, so it is unique to each test instance. Filters match it
        /// as a substring.
        /// </summary>
        private readonly string name = "Cat " + Guid.NewGuid().ToString("N");
        /// <summary>
        /// A random id in 100000000..1999999999. It is never saved as a hierarchy here; it only
        /// groups this test's categories apart from others.
        /// </summary>
        private readonly int hierarchy = new Random().Next(100000000, 2000000000);

        public CategoryJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        private T Admin<T>(string operation, string json)
        {
            return ServiceHostFixture.Read<T>(service.Admin(operation, json));
        }

        /// <summary>
        /// Builds the paging JSON: a zero-based page index and a page size, ordered by
        /// categoryName.
        /// </summary>
        private static string Page(int index, int size)
        {
            return "{\"Index\":" + index + ",\"RecordPerPage\":" + size + ",\"OrderBy\":\"categoryName\",\"Direction\":true}";
        }

        /// <summary>
        /// Saves a new category with no parent categories, tied to the test's hierarchy, and
        /// returns its id.
        /// </summary>
        private int SaveTop(string categoryName)
        {
            return Admin<Category>("SaveCategory", "{\"objCat\":{\"ID\":0,\"Name\":\"" + categoryName + "\",\"IsActive\":true,\"CategoryAttribute\":{\"Image\":\"a.png\"},"
                + "\"categories\":[],\"hierarchies\":[{\"ID\":" + hierarchy + "}]},\"userID\":1,\"hierarchyId\":" + hierarchy + "}").ID;
        }

        private Category SaveChild(string categoryName, int parent)
        {
            // The parent goes in RelatedCategory with CategoryLevel 1, and one meta keyword is
            // saved along with the category. A success reports ResultID 1. An empty name gives ID
            // -1.
            return ServiceHostFixture.Result<Category>(service.Admin("SaveCategoryDetails", "{\"CategoryInfo\":{\"ID\":0,\"Name\":\"" + categoryName + "\",\"IsActive\":true,\"ScopeModule\":[],"
                + "\"hierarchies\":[{\"ID\":" + hierarchy + "}]},\"RelatedCategory\":[{\"ID\":" + parent + ",\"CategoryLevel\":1}],\"CategoryAttributes\":[],"
                + "\"objmeta\":[{\"ID\":0,\"Name\":\"keywords\",\"Value\":\"hinges\"}],\"userId\":1,\"hierarchyID\":" + hierarchy + "}"));
        }

        private Category[] Children(int parent)
        {
            // A ParentId of 0 lists the top level of the test's hierarchy. When nothing is found,
            // the reply is null.
            return Admin<Category[]>("GetCategoryByParentId", "{\"ParentId\":" + parent + ",\"UserID\":1,\"filter\":\"\",\"HierarchyId\":" + hierarchy + "}");
        }

        private Category Delete(int category, int parent)
        {
            // parentcatid names the parent under which the category is removed, where 0 means the
            // top level.
            return Admin<Category>("DeleteCategory", "{\"categoryId\":" + category + ",\"userId\":1,\"parentcatid\":" + parent + "}");
        }

        [Fact]
        public void ACategoryIsPlacedUnderAParentReadMovedAndDeleted()
        {
            int top = SaveTop(name);
            Category child = SaveChild(name + " child", top);
            Assert.Equal(1, child.ResultID);
            // The top level holds only the top category, and the child is listed under it.
            Assert.Equal(top, Assert.Single(Children(0)).ID);
            Assert.Equal(name + " child", Assert.Single(Children(top)).Name);

            Category info = Admin<Category>("GetCategoryInformationbyId", "{\"catId\":" + child.ID + ",\"userId\":1}");
            // The child sits one level below the top category, so its level is 2. It has that one
            // parent and the test's one hierarchy.
            Assert.Equal(2, info.CategoryLevel);
            Assert.Equal(top, Assert.Single(info.categories).ID);
            Assert.Equal(hierarchy, Assert.Single(info.hierarchies).ID);

            int other = SaveTop(name + " other");
            // With copyCutId 2, the other category moves under the child, and the call answers
            // with the other category's id. The copyCutId 1 call answers 0. Afterwards the top
            // category is the only one at the top level.
            Assert.Equal(other, Admin<Category>("CopyCategory", "{\"sourceCatId\":" + other + ",\"desCatId\":" + child.ID + ",\"userID\":1,\"copyCutId\":2,\"selectedHierarchyId\":" + hierarchy + "}").ID);
            Assert.Equal(0, Admin<Category>("CopyCategory", "{\"sourceCatId\":" + top + ",\"desCatId\":" + other + ",\"userID\":1,\"copyCutId\":1,\"selectedHierarchyId\":" + hierarchy + "}").ID);
            Assert.Equal(new[] { top }, Children(0).Select(c => c.ID));

            // A category with categories below it and no other place is not deleted.
            Assert.Equal(-1, Delete(top, 0).ID);
            // The other category is removed from under the child, then the child from under the
            // top category. Only then can the top category go, which leaves the top level empty
            // (null).
            Assert.Equal(other, Delete(other, child.ID).ID);
            Assert.Equal(child.ID, Delete(child.ID, top).ID);
            Assert.Equal(top, Delete(top, 0).ID);
            Assert.Null(Children(0));
        }

        [Fact]
        public void AnEmptyNameOrANameTakenUnderTheSameParentIsRefused()
        {
            int top = SaveTop(name);
            // The same request is sent twice: the first call creates the category, and the second
            // hits a name already taken under that parent.
            string json = "{\"objCat\":{\"Name\":\"" + name + " new\",\"IsActive\":true,\"ParentCategoryId\":" + top + "},\"userID\":1}";
            Assert.True(Admin<Category>("AddNewCategory", json).ID > 0);
            Assert.Equal(-1, Admin<Category>("AddNewCategory", json).ID);
            Assert.Equal(-1, SaveChild("", top).ID);
        }

        [Fact]
        public void NamesWithMarkupCharactersAreSavedAsWritten()
        {
            // '&' and '<' in names must come back exactly as written.
            int top = SaveTop(name + " & top");
            SaveChild(name + " <10 mm", top);
            Assert.Equal(name + " & top", Assert.Single(Children(0)).Name);
            Assert.Equal(name + " <10 mm", Assert.Single(Children(top)).Name);
        }

        [Fact]
        public void TheGridPagesFiltersAndShowsInactiveCategoriesOnlyWhenAsked()
        {
            int first = SaveTop(name + " a");
            SaveTop(name + " b");
            SaveTop(name + " c");
            // The first category is switched off before the grid is read.
            Admin<Category>("UpdateCategoryActiveStatusbyID", "{\"CatId\":" + first + ",\"IsActive\":false,\"UserID\":1}");
            // inactive is sent as 1 or 0 in IncludeInActive. The filter matches categoryName
            // containing the test's name.
            Func<int, int, int, CustomGrid> grid = (index, size, inactive) => Admin<CustomGrid>("GetAllCategorybyPageing", "{\"objPage\":" + Page(index, size)
                + ",\"userId\":1,\"filter\":\"{\\\"Filter\\\":{\\\"IncludeInActive\\\":" + inactive + ",\\\"Rows\\\":[{\\\"ID\\\":\\\"categoryName\\\",\\\"Value\\\":[\\\"" + name + "\\\"],\\\"StringCondition\\\":1}]}}\"}");

            CustomGrid all = grid(0, 10, 1);
            // With inactive rows included, all three categories are counted, and the first shows
            // as inactive.
            Assert.Equal(3, all.TotalRecordCount);
            Assert.False(all.Category.Single(c => c.ID == first).IsActive);
            // Without inactive rows, b and c come back in name order.
            Assert.Equal(new[] { name + " b", name + " c" }, grid(0, 10, 0).Category.Select(c => c.Name));
            // Page index 1 of size 2 holds only the third row, c, while the total still counts all
            // three.
            CustomGrid page = grid(1, 2, 1);
            Assert.Equal(3, page.TotalRecordCount);
            Assert.Equal(name + " c", Assert.Single(page.Category).Name);
        }

        [Fact]
        public void ProductsAndAttributeValuesOfACategory()
        {
            int category = SaveTop(name);
            // Saves two products whose item numbers are the test name plus " 1" and " 2".
            int[] products = Enumerable.Range(1, 2).Select(i => ServiceHostFixture.Result<Product>(service.Admin("SaveProduct",
                "{\"objProduct\":{\"ID\":0,\"ItemNo\":\"" + name + " " + i + "\",\"TypeID\":1,\"Categories\":[]}}")).ID).ToArray();
            // Links both products in one comma-separated list, and the reply is the count "2".
            // Unlinking the second product then answers "1".
            Assert.Equal("2", ServiceHostFixture.Result<string>(service.Admin("SaveCategoryProductsbyId", "{\"catid\":" + category + ",\"selectedProductIds\":\"" + string.Join(",", products) + "\",\"userIds\":1}")));
            Assert.Equal("1", Admin<string>("DeleteCategoryProductbyID", "{\"productid\":" + products[1] + ",\"categoryid\":" + category + ",\"userid\":1}"));
            CustomGrid grid = Admin<CustomGrid>("GetCategoryProductsbyId", "{\"catId\":" + category + ",\"objPage\":" + Page(0, 10) + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal(products[0], Assert.Single(grid.Products).ID);

            // A text attribute (AttributeTypeID 2) named after the test. Its Id is used in the
            // three calls that follow.
            int attribute = Admin<ProductAttribute>("UpdateAttributeDetails", "{\"objpro\":{\"Id\":0,\"Name\":\"" + name + "\",\"AttributeTypeID\":2,\"DataType\":\"Text\",\"IsActive\":true},"
                + "\"HtmlExpression\":\"\",\"userId\":1,\"IsDefaultChecked\":false,\"UpdRegExAttrId\":\"\"}").Id;
            // The attribute must be attached to the category before a value can be stored for it.
            ServiceHostFixture.Result<Category>(service.Admin("SaveSearchAttrToCategoryAttribute", "{\"_attrbuteIds\":\"" + attribute + "\",\"_categoryId\":" + category + ",\"_userId\":1,\"_groupTypeId\":0}"));
            Admin<Category>("SaveCategoryAttributeValues", "{\"objCat\":{\"ID\":" + category + ",\"CategoryAttribute\":{\"Id\":" + attribute + ",\"StringValue\":\"blue\",\"IsMultiLine\":false}},\"userId\":1}");
            CustomGrid values = Admin<CustomGrid>("GetCategoryAttributeValuesId", "{\"catId\":" + category + ",\"objPage\":" + Page(0, 10) + ",\"userId\":1,\"filter\":\"\"}");
            Assert.Equal("blue", Assert.Single(values.CategoryAttributes).StringValue);
            ServiceHostFixture.Result<string>(service.Admin("DeleteCategoryAttributebyID", "{\"_categoryId\":" + category + ",\"_attributeId\":" + attribute + ",\"_userId\":1}"));
            // After the attribute is removed from the category, the category has no attribute
            // values left, and the reply is null.
            Assert.Null(Admin<AttributeType[]>("GetCatAttributesValuesbySelectedCategory", "{\"catId\":" + category + "}"));
        }
    }
}
