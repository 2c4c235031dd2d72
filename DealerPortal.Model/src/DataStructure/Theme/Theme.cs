/*
 * Names a theme and the CSS and JS names that go with it.
 */
using DealerPortal.Model.Contracts.Theme;

namespace DealerPortal.Model.Datastructure.Theme
{
    public class Theme:ITheme
    {
        public string Name { get; set; }

        public string CssName { get; set; }

        public string JSName { get; set; }
    }
}
