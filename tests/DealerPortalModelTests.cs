/*
 * Unit tests of Category's facet helpers, run on an in-memory category with three filters and no
 * service behind it. BuildFacetRange is expected to group the given ranges under the FacetName of
 * the filter whose Id equals FacetID. GetFacets is expected to return the names of the non-range
 * filters, ordered by SortOrder.
 */
using System.Collections.Generic;
using DealerPortal.Model.Datastructure.Category;
using Xunit;

namespace RenreBex.Tests
{
    public class DealerPortalModelTests
    {
        private static Category CategoryWithFilters()
        {
            return new Category
            {
                Filters = new List<Filter>
                {
                    new Filter { Id = 1, FacetName = "price", IsRange = true, SortOrder = 3 },
                    new Filter { Id = 2, FacetName = "brand", IsRange = false, SortOrder = 2 },
                    new Filter { Id = 3, FacetName = "color", IsRange = false, SortOrder = 1 }
                }
            };
        }

        [Fact]
        public void FacetRangesAreGroupedByFilterNameAndEncoded()
        {
            Category category = CategoryWithFilters();
            // Two ranges point at filter 1 (price). FacetID 9 matches no filter, so it must add no
            // key; the Assert.Single below depends on that.
            var ranges = category.BuildFacetRange(new List<FilterRange>
            {
                new FilterRange { FacetID = 1, StartRange = "10", EndRange = "50" },
                new FilterRange { FacetID = 1, StartRange = "50", EndRange = "100 USD" },
                new FilterRange { FacetID = 9, StartRange = "0", EndRange = "1" }
            });

            Assert.Single(ranges);
            // Each range comes out as Start-End, and the space in "100 USD" is expected to be
            // encoded as '+', giving "50-100+USD".
            Assert.Equal(new[] { "10-50", "50-100+USD" }, ranges["price"]);
            // A null list is expected to give null, not an empty dictionary.
            Assert.Null(category.BuildFacetRange(null));
        }

        [Fact]
        public void FacetsAreTheNonRangeFiltersInSortOrder()
        {
            // color (SortOrder 1) comes before brand (SortOrder 2), and price is left out because
            // IsRange is true.
            Assert.Equal(new[] { "color", "brand" }, CategoryWithFilters().GetFacets());
        }
    }
}
