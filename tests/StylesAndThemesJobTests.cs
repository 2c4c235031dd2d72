/*
 * Checks the admin service's choice of style and theme for portal 1. It lists every style and
 * theme, saves a new pair and checks that exactly those two are marked, then saves the seeded pair
 * back so other tests still see it.
 */
using System.Linq;
using RenreBex.BO;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>Job Styles and themes (IStylesAndThemes of AdminService): the portal's chosen style and theme.</summary>
    [Collection("Service")]
    public class StylesAndThemesJobTests
    {
        private readonly ServiceHostFixture service;

        public StylesAndThemesJobTests(ServiceHostFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void OneStyleAndOneThemeAreChosen()
        {
            StylesAndThemes[] all = ServiceHostFixture.Read<StylesAndThemes[]>(service.Admin("GetAllStylesAndThemes", "{}"));
            Assert.Contains(all, s => s.Name == "Dark" && s.Type == 2);

            StylesAndThemes[] chosen = ServiceHostFixture.Read<StylesAndThemes[]>(service.Admin("SaveStylesAndThemes", "{\"type1\":2,\"type2\":4,\"portalid\":1}"));
            // The selected IDs are sorted before they are compared, so the order of the reply's
            // rows does not matter. Saving 2 and 4 must leave exactly those two marked.
            Assert.Equal(new[] { 2, 4 }, chosen.Where(s => s.IsSelected).Select(s => s.ID).OrderBy(i => i));
            Assert.Equal(2, chosen[0].Result);

            // Back to the seeded choice (Default, Light).
            chosen = ServiceHostFixture.Read<StylesAndThemes[]>(service.Admin("SaveStylesAndThemes", "{\"type1\":1,\"type2\":3,\"portalid\":1}"));
            Assert.Equal(new[] { 1, 3 }, chosen.Where(s => s.IsSelected).Select(s => s.ID).OrderBy(i => i));
        }
    }
}
