/*
 * Checks the bulk search in two ways. One test goes through the host, and the rest build queries
 * in-process. For the in-process tests, Search, SupplierSearch and ProductSearchWhere compose a
 * Details with its facets. Build then reaches the non-public BulkSearchQueryFactory by reflection
 * and runs BuildQuery. Assertions look at the text of the parts it fills (QueryWhere,
 * QueryColumns, QueryJoins, FinalQuery) with substring or regex matches, so they depend on the
 * exact spelling, spacing and aliases of the generated SQL.
 */
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using RenreBex.BO;
using RenreBex.BO.Bulk;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// Job Bulk data (IBulk of AdminService). BulkSearchQueryFactory builds T-SQL (DECLARE @GroupId ...),
    /// which MariaDB refuses: a product or category search answers 500; a search for anything else
    /// builds no query and answers the details it was given, without results.
    /// </summary>
    [Collection("Service")]
    public class BulkJobTests
    {
        private readonly ServiceHostFixture service;

        public BulkJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void ABulkSearchAnswersOnlyWhereItBuildsNoTSql()
        {
            // A request carrying only a UserID is answered with the same details and no results.
            Details answer = ServiceHostFixture.Read<Details>(service.Admin("GetBulkData", "{\"objBulk\":{\"UserID\":1}}"));
            Assert.Equal(1, answer.UserID);
            Assert.Null(answer.ResultBefore);
            // A request with What 16 and paging makes the host answer 500, which reaches the
            // caller as a WebException whose Response holds the status.
            WebException error = Assert.Throws<WebException>(() => service.Admin("GetBulkData",
                "{\"objBulk\":{\"What\":16,\"Facets\":[],\"UserID\":1,\"PageingSorting\":{\"Index\":0,\"RecordPerPage\":10}}}"));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)error.Response).StatusCode);
        }

        /// <summary>
        /// The WHERE clause that BulkSearchQueryFactory builds for a product search of user 1 with two
        /// facets, the first joined to the next by OR: item number A1, or category Tools.
        /// </summary>
        private static string ProductSearchWhere()
        {
            // LogicalConjuction on a facet joins it to the facet after it. ItemCondition and
            // ItemLogicalConjuction hold one entry per item of the facet, here one each.
            Details search = Search(What.Product,
                new Facet { Using = Using.Product, LogicalConjuction = BooleanCondition.OR, Products = new[] { new Product { ItemNo = "A1" } },
                    ItemCondition = new[] { new ItemCondition { StringCondition = FacetStringCondition.ContainsIn } }, ItemLogicalConjuction = new[] { BooleanCondition.AND } },
                new Facet { Using = Using.Category, Categories = new[] { new Category { Name = "Tools" } },
                    ItemCondition = new[] { new ItemCondition { StringCondition = FacetStringCondition.ContainsIn } }, ItemLogicalConjuction = new[] { BooleanCondition.AND } });
            return Build(search).QueryWhere.ToString();
        }

        /// <summary>
        /// A product search of user 1 with one facet of each kind given (supplier, part number or location), each
        /// matching the name or part number X1, joined by AND.
        /// </summary>
        private static Details SupplierSearch(params Using[] kinds)
        {
            // One X1 supplier fills both Suppliers and SuppliersPartNos, and a location is named
            // X1 too. Whichever kind a facet has, it finds an entry to match.
            Supplier[] x1 = { new Supplier { Name = "X1", PartNo = "X1" } };
            return Search(What.Product, System.Array.ConvertAll(kinds, kind => new Facet { Using = kind, Suppliers = x1, SuppliersPartNos = x1, Locations = new[] { new Location { Name = "X1" } },
                ItemCondition = new[] { new ItemCondition { StringCondition = FacetStringCondition.ContainsIn } }, ItemLogicalConjuction = new[] { BooleanCondition.AND } }));
        }

        /// <summary>A search of user 1 for products or categories with the given facets, first page of 10.</summary>
        private static Details Search(What what, params Facet[] facets)
        {
            // Permission and UserID are the values that appear in the permission filter, as
            // fn_GetUserGroupbyPermission('1','Products').
            return new Details { What = what, UserID = 1, Permission = "Products", PageingSorting = new PageingSorting { Index = 0, RecordPerPage = 10 }, Facets = facets };
        }

        /// <summary>Builds the query of a search with BulkSearchQueryFactory, as GetBulkData does.</summary>
        private static Details Build(Details search)
        {
            // The factory is looked up by name in the BLL assembly and built with its non-public
            // constructor taking the Details. If the type is renamed, GetType gives null and the
            // next call throws.
            System.Type factory = typeof(RenreBex.BLL.Bulk).Assembly.GetType("RenreBex.BLL.BulkSearchQueryFactory");
            object builder = System.Activator.CreateInstance(factory, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { search }, null);
            return (Details)factory.GetMethod("BuildQuery").Invoke(builder, null);
        }

        [Fact]
        public void AnAttributeValueSearchOfAllCountsItsItemsInAColumnThatItsPageTableHolds()
        {
            // Runs the same check for product and category searches, whose aliases are p_001 and
            // c_001.
            foreach (What what in new[] { What.Product, What.Category })
            {
                Details search = new Details
                {
                    What = what, UserID = 1, IsAll = true, PageingSorting = new PageingSorting { Index = 0, RecordPerPage = 10 },
                    Facets = new[] { new Facet { Using = what == What.Product ? Using.ProductAttributeVAlue : Using.CategoryAttributeValue } }
                };
                string query = Build(search).FinalQuery;
                // The count column TotalItems is followed by the item ID aliased p_001 or c_001
                // right before FROM.
                Assert.Matches(@"OVER\(\) TotalItems,\s+\w+\.\w+ID\s+AS '[cp]_001' \nFROM", query);
                // The table variable declares a column of the same alias, so the rows the query
                // selects fit it.
                Assert.Matches(@"DECLARE @tattrval TABLE\( rno int, TotalItems int, [cp]_001 int\)", query);
            }
        }

        [Fact]
        public void AProductSearchWritesItsFacetsAndTheUserPermissionFilter()
        {
            // The WHERE must carry both facets with their LIKE patterns and the permission filter
            // of user 1.
            string where = ProductSearchWhere();
            Assert.Contains("p.catalogitemno LIKE '%A1%'", where);
            Assert.Contains("c.Name LIKE '%Tools%'", where);
            Assert.Contains("p.CreatedBy in (select * from dbo.fn_GetUserGroupbyPermission('1','Products'))", where);
        }

        [Fact]
        public void TheUserPermissionFilterHoldsForEveryFacetJoinedByOr()
        {
            string where = ProductSearchWhere();
            // Every OR sits inside parentheses, so that the AND of the permission filter binds the
            // whole clause and not only the facet after the OR.
            foreach (Match or in Regex.Matches(where, @"\bOR\b"))
            {
                // More '(' than ')' before an OR means that OR lies inside an open parenthesis.
                // For example, before the OR in "(a OR b) AND x" comes "(a ", which splits into
                // two parts on '(' and one on ')'.
                string before = where.Substring(0, or.Index);
                Assert.True(before.Split('(').Length > before.Split(')').Length, where);
            }
        }

        [Fact]
        public void ASupplierFacetLeavesTheColumnsOfAPartNumberFacetAfterIt()
        {
            // A part number facet after a supplier facet must still add its own columns.
            string columns = Build(SupplierSearch(Using.ProductSupplier, Using.ProductSupplierPartNo)).QueryColumns.ToString();
            Assert.Contains("supp.name", columns);
            Assert.Contains("psupppartno.partno", columns);
        }

        [Fact]
        public void APartNumberFacetLeavesTheJoinOfALocationFacetAfterIt()
        {
            // Both aliases must be joined, even though they read the same table.
            string joins = Build(SupplierSearch(Using.ProductSupplierPartNo, Using.ProductLocation)).QueryJoins.ToString();
            Assert.Contains("core.ProductSupplierLocation psupppartno", joins);
            Assert.Contains("core.ProductSupplierLocation ploc", joins);
        }

        [Fact]
        public void ANumericCatalogFacetOfAnIdAloneMatchesThatId()
        {
            // A catalog given by ID alone, with no name, still matches that ID with Equal.
            Details search = Search(What.Product, new Facet { Using = Using.Catalog, Catalogs = new[] { new Catalog { ID = 3 } },
                ItemCondition = new[] { new ItemCondition { NumericCondition = FacetNumericCondition.Equal } }, ItemLogicalConjuction = new[] { BooleanCondition.AND } });
            Assert.Contains("ca.ID IN (3)", Build(search).QueryWhere.ToString());
        }

        [Fact]
        public void ADateFacetOfLessThanEqualMatchesTheDaysUpToItsDateAndOfGreaterThanEqualTheDaysFromIt()
        {
            // Each product carries one date, checked by the condition at the same index: 5 March
            // at most, 1 January at least.
            string where = Build(Search(What.Product, new Facet { Using = Using.Product,
                Products = new[] { new Product { CreatedOn = new System.DateTime(2024, 3, 5) }, new Product { CreatedOn = new System.DateTime(2024, 1, 1) } },
                ItemCondition = new[] { new ItemCondition { DateCondition = FacetDateCondition.LessThanEqual }, new ItemCondition { DateCondition = FacetDateCondition.GreaterThanEqual } },
                ItemLogicalConjuction = new[] { BooleanCondition.AND, BooleanCondition.AND } })).QueryWhere.ToString();
            // Dates are written as 'yyyy-MM-dd HH:mm:ss' with the time at midnight.
            Assert.Contains("p.CreatedOn <= '2024-03-05 00:00:00'", where);
            Assert.Contains("p.CreatedOn >= '2024-01-01 00:00:00'", where);
        }

        [Fact]
        public void ACategoryAndAProductAttributeFacetJoinTheTablesTheirFiltersRead()
        {
            foreach (What what in new[] { What.Product, What.Category })
            {
                string joins = Build(Search(what, new Facet { Using = Using.CategoryAttributeValue }, new Facet { Using = Using.ProductAttributeVAlue })).QueryJoins.ToString();
                // Two attribute facets share one join of core.Attribute, and the product table is
                // joined too. The product check ignores case.
                Assert.Equal(1, Regex.Matches(joins, @"core\.Attribute attr ").Count);
                Assert.Matches(@"(?i)core\.product p ", joins);
            }
        }

        [Fact]
        public void ANumericRangeFacetOfOneIdOrOfAnIdAloneWritesTheRangeOfThatId()
        {
            // The same one-entry condition and conjunction arrays serve all four facets.
            ItemCondition[] range = { new ItemCondition { NumericCondition = FacetNumericCondition.Range } };
            BooleanCondition[] and = { BooleanCondition.AND };
            string where = Build(Search(What.Product,
                new Facet { Using = Using.Catalog, Catalogs = new[] { new Catalog { ID = 3, Name = "3" } }, ItemCondition = range, ItemLogicalConjuction = and },
                new Facet { Using = Using.ProductGroup, ProductGroups = new[] { new Groups { ID = 5, Name = "5" } }, ItemCondition = range, ItemLogicalConjuction = and },
                new Facet { Using = Using.Category, Categories = new[] { new Category { ID = 4 } }, ItemCondition = range, ItemLogicalConjuction = and },
                new Facet { Using = Using.Product, Products = new[] { new Product { ID = 9 } }, ItemCondition = range, ItemLogicalConjuction = and })).QueryWhere.ToString();
            // A catalog and a product group given by ID and Name write a range from that ID to
            // itself.
            Assert.Contains("ca.ID between 3 AND 3", where);
            Assert.Contains("pg.ID between 5 AND 5", where);
            // An ID alone stands for the list of that one id, as in Equal and NotEqual.
            Assert.Contains("c.ID between 4 AND 4", where);
            // For a product given by ID 9 alone, the expected range runs from 1 up to 9.
            Assert.Contains("p.ID between 1 AND 9", where);
        }

        [Fact]
        public void ACategoryAttributeFacetLeavesOutItsEntriesWithoutAValueAndTheirConjunction()
        {
            // Two cases: a valued entry followed by one without a value, and an entry without a
            // value alone.
            foreach (CategoryAttributes[] entries in new[] { new[] { new CategoryAttributes { Id = 7, StringValue = "red" }, new CategoryAttributes { Id = 8 } }, new[] { new CategoryAttributes { Id = 8 } } })
            {
                string where = Build(Search(What.Category, new Facet { Using = Using.CategoryAttributeValue, CategoryAttributes = entries,
                    ItemCondition = System.Array.ConvertAll(entries, e => new ItemCondition { StringCondition = FacetStringCondition.IN }),
                    ItemLogicalConjuction = System.Array.ConvertAll(entries, e => BooleanCondition.AND) })).QueryWhere.ToString();
                // The pattern matches an AND, OR or "(" followed only by spaces before ")", such
                // as "AND )" or "()". Such text would be left by an entry dropped along with its
                // conjunction.
                Assert.DoesNotMatch(@"(?i)(\band|\bor|\()\s*\)", where);
            }
        }
    }
}
