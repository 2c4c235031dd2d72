/*
 * Exercises attribute and attribute group type operations through small helpers that build the
 * JSON for one call and read its reply. xUnit constructs the class anew for each test, so each
 * test gets its own name and never sees another test's rows. SaveAttribute and SaveGroupType
 * create rows and return their IDs, or -1 when the service refuses them. GroupTypes lists the
 * group types filtered to this test's name. Groups lists, in page order, the attributes placed in
 * one group type. Tests follow create, read, change and delete in sequence, and each step depends
 * on the rows the steps before it made.
 */
using System;
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Attributes (IAttribute of AdminService) through the host: product and category
    /// attributes, the attribute group types of each kind and the attributes placed in them. Each
    /// test makes its own rows with a unique name.
    /// </summary>
    [Collection("Service")]
    public class AttributeJobTests
    {
        /// <summary>
        /// The first page of ten rows ordered by the gtname column. It is shared by every grid read
        /// that does not sort by anything else.
        /// </summary>
        private const string Page = "{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"gtname\",\"Direction\":true}";
        private readonly ServiceHostFixture service;
        private readonly string name = "Attr " + Guid.NewGuid().ToString("N");

        public AttributeJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// Sends one operation through the host and reads the reply as T.
        /// </summary>
        private T Admin<T>(string operation, string json)
        {
            return ServiceHostFixture.Read<T>(service.Admin(operation, json));
        }

        /// <summary>
        /// Id 0 asks for a new attribute. The type is 1 for a product attribute and 2 for a
        /// category attribute, as the tests use them. A refused save comes back with Id -1.
        /// </summary>
        private ProductAttribute SaveAttribute(string attributeName, int type)
        {
            return Admin<ProductAttribute>("UpdateAttributeDetails", "{\"objpro\":{\"Id\":0,\"Name\":\"" + attributeName + "\",\"DisplayName\":\"Shown\",\"AttributeTypeID\":" + type
                + ",\"DataType\":\"Text\",\"IsActive\":true},\"HtmlExpression\":\"\",\"userId\":1,\"IsDefaultChecked\":false,\"UpdRegExAttrId\":\"\"}");
        }

        /// <summary>
        /// The kind picks the operation, e.g. "Category" calls
        /// SaveAndUpdateCategoryAttributeGroupType. Attribute IDs 5 and 6 become
        /// "ProductAttributes":[{"Id":5},{"Id":6}], and no IDs give an empty list. The new
        /// GroupTypeID is returned, or -1 when refused.
        /// </summary>
        private int SaveGroupType(string kind, string groupTypeName, params int[] attributes)
        {
            return Admin<AttributeGroupType>("SaveAndUpdate" + kind + "AttributeGroupType", "{\"objAttrGroup\":{\"GroupTypeID\":0,\"Name\":\"" + groupTypeName
                + "\",\"GroupDescription\":\"d\",\"IsActive\":true,\"ProductAttributes\":[" + string.Join(",", attributes.Select(a => "{\"Id\":" + a + "}")) + "]},\"userId\":1}").GroupTypeID;
        }

        /// <summary>
        /// The filter is itself a JSON string inside the request, hence the escaped quotes. It
        /// matches gtname against this test's name, and inactive set to 1 lets inactive group types
        /// in as well. When nothing matches, the tests expect a null grid.
        /// </summary>
        private CustomGrid GroupTypes(string kind, int inactive)
        {
            return Admin<CustomGrid>("Get" + kind + "AttributeGroupType", "{\"objPageSort\":" + Page + ",\"userId\":1,\"filter\":\"{\\\"Filter\\\":{\\\"IncludeInActive\\\":"
                + inactive + ",\\\"Rows\\\":[{\\\"ID\\\":\\\"gtname\\\",\\\"Value\\\":[\\\"" + name + "\\\"],\\\"StringCondition\\\":1}]}}\"}");
        }

        private int[] Groups(int groupType)
        {
            CustomGrid grid = Admin<CustomGrid>("GetCategoryAttributeGroup", "{\"grouptypeID\":" + groupType + ",\"objPageSort\":" + Page + ",\"userId\":1,\"filter\":\"\"}");
            // A group type with no attributes placed in it yields a null AttributeGroups, which
            // becomes an empty array here.
            return grid.AttributeGroups == null ? new int[0] : grid.AttributeGroups.Select(g => g.ProductAttribute.Id).ToArray();
        }

        [Fact]
        public void ACategoryAttributeGroupTypeHoldsItsAttributesInOrderAndIsDeleted()
        {
            // Two category attributes (type 2) and one product attribute (type 1), all named after
            // this test.
            int first = SaveAttribute(name + " a", 2).Id;
            int second = SaveAttribute(name + " b", 2).Id;
            int product = SaveAttribute(name + " p", 1).Id;
            int groupType = SaveGroupType("Category", name, first);
            Assert.Equal(name, Admin<AttributeGroupType>("GetCategoryGroupTypebyID", "{\"grouptypeID\":" + groupType + ",\"userID\":1}").Name);
            // The search lists category attributes with this name that the group type does not
            // hold yet. first is already in it and product is of the wrong type, so only second is
            // left.
            Assert.Equal(new[] { second }, Admin<ProductAttribute[]>("SearchCategoryAttributes",
                "{\"name\":\"" + name + "\",\"attrigrouptypeid\":" + groupType + ",\"attrtypeid\":2,\"userId\":1,\"filter\":\"\"}").Select(a => a.Id));

            // A product attribute does not go into a category attribute group type.
            Admin<AttributeGroup>("SaveCategoryAttributeGroup", "{\"objAttri\":{\"GroupTypeID\":" + groupType + ",\"ProductAttributes\":[{\"Id\":" + second + "},{\"Id\":" + product + "}]},\"userId\":1}");
            // second is added after first, and product is left out.
            Assert.Equal(new[] { first, second }, Groups(groupType));
            CustomGrid grid = Admin<CustomGrid>("GetCategoryAttributeGroup", "{\"grouptypeID\":" + groupType + ",\"objPageSort\":" + Page + ",\"userId\":1,\"filter\":\"\"}");
            // Sending the current GroupIDs in reverse sets the new sort order, e.g. [g1, g2] is
            // sent as [g2, g1].
            Admin<AttributeGroup>("CategoryAttributeGroupSortOrder", "{\"objgrouptype\":{\"AttributeGroups\":[" + string.Join(",", grid.AttributeGroups.AsEnumerable().Reverse().Select(g => "{\"GroupID\":" + g.GroupID + "}")) + "]}}");
            Assert.Equal(new[] { second, first }, Groups(groupType));

            // grid was read before the reorder, so its first entry is still first's group.
            // Deleting it leaves only second.
            Admin<AttributeGroup>("DeleteCategoryAttributeGroup", "{\"groupid\":" + grid.AttributeGroups[0].GroupID + ",\"userId\":1}");
            Assert.Equal(new[] { second }, Groups(groupType));
            // Deleting the group type answers it back, and the grid then finds nothing, even with
            // inactive rows let in.
            Assert.Equal(groupType, Admin<AttributeGroupType>("DeleteCategoryAttributeGroupType", "{\"grouptypeID\":" + groupType + ",\"userId\":1}").GroupTypeID);
            Assert.Null(GroupTypes("Category", 1));
        }

        [Fact]
        public void AnEmptyNameOrATakenNameIsRefused()
        {
            Assert.True(SaveAttribute(name, 1).Id > 0);
            // A name already taken is refused even for the other attribute type.
            Assert.Equal(-1, SaveAttribute(name, 2).Id);
            Assert.Equal(-1, SaveAttribute("", 1).Id);
            // Admin group types follow the same rules: unique and non-empty names.
            Assert.True(SaveGroupType("Admin", name) > 0);
            Assert.Equal(-1, SaveGroupType("Admin", name));
            Assert.Equal(-1, SaveGroupType("Admin", ""));
        }

        [Fact]
        public void TheGroupTypeGridSortsPagesAndShowsInactiveGroupTypesOnlyWhenAsked()
        {
            int a = SaveGroupType("Admin", name + " a");
            int b = SaveGroupType("Admin", name + " b");
            Admin<AttributeGroupType>("AdminAttributeGroupTypeSortOrder", "{\"objgrouptype\":{\"AttributeGroupTypes\":[{\"GroupTypeID\":" + b + "},{\"GroupTypeID\":" + a + "}]}}");
            // Ordering by gtsortorder instead of gtname shows the order just saved: b before a.
            Assert.Equal(new[] { b, a }, Admin<CustomGrid>("GetAdminAttributeGroupType", "{\"objPageSort\":{\"Index\":0,\"RecordPerPage\":10,\"OrderBy\":\"gtsortorder\",\"Direction\":true},"
                + "\"userId\":1,\"filter\":\"{\\\"Filter\\\":{\\\"Rows\\\":[{\\\"ID\\\":\\\"gtname\\\",\\\"Value\\\":[\\\"" + name + "\\\"],\\\"StringCondition\\\":1}]}}\"}")
                .AttributeGroupTypes.Select(g => g.GroupTypeID));

            // Once a is deactivated, the grid without inactive rows shows only b, while with them
            // it shows both.
            Admin<AttributeGroup>("AdminProductAttributeIsActiveStatusbyId", "{\"groupTypeID\":" + a + ",\"IsActive\":false,\"userId\":1}");
            Assert.Equal(b, Assert.Single(GroupTypes("Admin", 0).AttributeGroupTypes).GroupTypeID);
            CustomGrid all = GroupTypes("Admin", 1);
            Assert.Equal(2, all.TotalRecordCount);
            Assert.False(all.AttributeGroupTypes.Single(g => g.GroupTypeID == a).IsActive);
        }

        [Fact]
        public void AnAttributeIsReadDeactivatedAndDeleted()
        {
            int id = SaveAttribute(name, 1).Id;
            ProductAttribute read = Admin<ProductAttribute>("GetAttributeByID", "{\"id\":" + id + ",\"userId\":1}");
            Assert.Equal("Shown", read.DisplayName);
            Assert.True(read.IsActive);
            // UpdateAttributeIsActive answers the attribute's ID as a string.
            Assert.Equal(id.ToString(), Admin<string>("UpdateAttributeIsActive", "{\"Id\":" + id + ",\"IsActive\":false,\"UserID\":1}"));
            Assert.False(Admin<ProductAttribute>("GetAttributeByID", "{\"id\":" + id + ",\"userId\":1}").IsActive);
            // DeleteAttribute's reply is read through ServiceHostFixture.Result as an
            // AttributeGroup whose GroupID carries the deleted attribute's ID.
            Assert.Equal(id, ServiceHostFixture.Result<AttributeGroup>(service.Admin("DeleteAttribute", "{\"attrID\":" + id + ",\"userId\":1}")).GroupID);
            // Once the attribute is deleted, the autocomplete finds no match for its name and
            // answers null.
            Assert.Null(Admin<ProductAttribute[]>("GetAttributeForAutoComplete", "{\"search\":\"" + name + "\"}"));
        }
    }
}
